/*
 * Each list row keeps in its Tag what Apply needs: a file name or path for translations, icon
 * packs, new toolbars and highlighters; the loaded Toolbar for strips already on the window; the
 * menu item for shortcuts; and the AvailablePlugin for plug-ins. Until Apply, pending edits live
 * only in the controls, in the two colour fields and in each Shortcut cell's Tag. Several buttons
 * share one handler and tell themselves apart by sender.
 */
using Notepad_X.Classes;
using Notepad_X.Components;
using Notepad_X.Plugin;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notepad_X
{
    /// <summary>
    /// Tools > Options: one page a setting area, chosen with the buttons on the left. Load fills
    /// the pages from Main.app_settings; only Apply puts the choices back and onto the window.
    /// </summary>
    public class Options : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel menu_panel;
        private MenuButton m_general, m_translation, m_icons, m_toolbars, m_highlighters, m_extensions, m_shortcuts, m_plugins;
        private MenuButtonCollection menu_buttons;
        private OptionsTabControl tabs;
        private TabPage tab_g, tab_t, tab_h, tab_e, tab_sc, tab_p;
        public TabPage tab_i, tab_tl;
        private GroupBoxX g_group, t_group, i_group, tl_group, h_group, e_group, sc_group, p_group;
        private CheckBox g_statusbar, sc_control, sc_shift, sc_alt;
        private ButtonX g_font, g_textcolor, g_backcolor, t_browse, tl_add, tl_remove, tl_up, tl_down, h_add, h_remove;
        private ButtonX e_o_add, e_o_edit, e_o_remove, e_s_add, e_s_edit, e_s_remove, sc_set, sc_remove, p_activate, p_deactivate;
        private Label g_preview, p_info;
        private LabelX e_o_label, e_s_label;
        private ListView t_list, i_list, tl_list, h_list, e_open, e_save, sc_list, p_list;
        private ComboBox sc_key;
        private Panel controls_panel;
        private ButtonX co_apply, co_cancel;
        private FontDialog g_fontdialog;
        private ColorDialog g_colordialog;
        private OpenFileDialog file_dialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Built by hand. tabs is added to the form first, so as the top of the z-order it is
        /// docked last, and its Fill takes the space the left menu panel and the bottom button
        /// panel leave.
        /// </summary>
        private void InitializeComponent()
        {
            menu_panel = new Panel();
            m_general = new MenuButton();
            m_translation = new MenuButton();
            m_icons = new MenuButton();
            m_toolbars = new MenuButton();
            m_highlighters = new MenuButton();
            m_extensions = new MenuButton();
            m_shortcuts = new MenuButton();
            m_plugins = new MenuButton();
            menu_buttons = new MenuButtonCollection();
            tabs = new OptionsTabControl();
            tab_g = new TabPage();
            tab_t = new TabPage();
            tab_i = new TabPage();
            tab_tl = new TabPage();
            tab_h = new TabPage();
            tab_e = new TabPage();
            tab_sc = new TabPage();
            tab_p = new TabPage();
            g_group = new GroupBoxX();
            t_group = new GroupBoxX();
            i_group = new GroupBoxX();
            tl_group = new GroupBoxX();
            h_group = new GroupBoxX();
            e_group = new GroupBoxX();
            sc_group = new GroupBoxX();
            p_group = new GroupBoxX();
            g_statusbar = new CheckBox();
            g_font = new ButtonX();
            g_textcolor = new ButtonX();
            g_backcolor = new ButtonX();
            g_preview = new Label();
            t_list = new ListView();
            t_browse = new ButtonX();
            i_list = new ListView();
            tl_list = new ListView();
            tl_add = new ButtonX();
            tl_remove = new ButtonX();
            tl_up = new ButtonX();
            tl_down = new ButtonX();
            h_list = new ListView();
            h_add = new ButtonX();
            h_remove = new ButtonX();
            e_o_label = new LabelX();
            e_open = new ListView();
            e_o_add = new ButtonX();
            e_o_edit = new ButtonX();
            e_o_remove = new ButtonX();
            e_s_label = new LabelX();
            e_save = new ListView();
            e_s_add = new ButtonX();
            e_s_edit = new ButtonX();
            e_s_remove = new ButtonX();
            sc_list = new ListView();
            sc_control = new CheckBox();
            sc_shift = new CheckBox();
            sc_alt = new CheckBox();
            sc_key = new ComboBox();
            sc_set = new ButtonX();
            sc_remove = new ButtonX();
            p_list = new ListView();
            p_info = new Label();
            p_activate = new ButtonX();
            p_deactivate = new ButtonX();
            controls_panel = new Panel();
            co_apply = new ButtonX();
            co_cancel = new ButtonX();
            g_fontdialog = new FontDialog();
            g_colordialog = new ColorDialog();
            file_dialog = new OpenFileDialog();
            menu_panel.SuspendLayout();
            tabs.SuspendLayout();
            controls_panel.SuspendLayout();
            SuspendLayout();
            // 
            // menu_panel
            // 
            menu_panel.Controls.AddRange(new Control[] { m_general, m_translation, m_icons, m_toolbars, m_highlighters, m_extensions, m_shortcuts, m_plugins });
            menu_panel.Dock = DockStyle.Left;
            menu_panel.Name = "menu_panel";
            menu_panel.Size = new Size(90, 412);
            // 
            // m_general ... m_plugins: one button a page, in page order (menu_buttons index = page)
            // 
            m_general.Icon = Icons.options;
            m_general.Location = new Point(3, 3);
            m_general.Name = "m_general";
            m_general.Size = new Size(84, 48);
            m_general.String = Strings.General;
            m_general.Click += new EventHandler(menu_Click);
            m_translation.Icon = Icons.website;
            m_translation.Location = new Point(3, 53);
            m_translation.Name = "m_translation";
            m_translation.Size = new Size(84, 48);
            m_translation.String = Strings.Translation;
            m_translation.Click += new EventHandler(menu_Click);
            m_icons.Icon = Icons.icons;
            m_icons.Location = new Point(3, 103);
            m_icons.Name = "m_icons";
            m_icons.Size = new Size(84, 48);
            m_icons.String = Strings.Icons;
            m_icons.Click += new EventHandler(menu_Click);
            m_toolbars.Icon = Icons.tabs;
            m_toolbars.Location = new Point(3, 153);
            m_toolbars.Name = "m_toolbars";
            m_toolbars.Size = new Size(84, 48);
            m_toolbars.String = Strings.Toolbars;
            m_toolbars.Click += new EventHandler(menu_Click);
            m_highlighters.Icon = Icons.highlight;
            m_highlighters.Location = new Point(3, 203);
            m_highlighters.Name = "m_highlighters";
            m_highlighters.Size = new Size(84, 48);
            m_highlighters.String = Strings.Highlighters;
            m_highlighters.Click += new EventHandler(menu_Click);
            m_extensions.Icon = Icons.@file;
            m_extensions.Location = new Point(3, 253);
            m_extensions.Name = "m_extensions";
            m_extensions.Size = new Size(84, 48);
            m_extensions.String = Strings.Extensions;
            m_extensions.Click += new EventHandler(menu_Click);
            m_shortcuts.Icon = Icons.edit;
            m_shortcuts.Location = new Point(3, 303);
            m_shortcuts.Name = "m_shortcuts";
            m_shortcuts.Size = new Size(84, 48);
            m_shortcuts.String = Strings.Shortcuts;
            m_shortcuts.Click += new EventHandler(menu_Click);
            m_plugins.Icon = Icons.tools;
            m_plugins.Location = new Point(3, 353);
            m_plugins.Name = "m_plugins";
            m_plugins.Size = new Size(84, 48);
            m_plugins.String = Strings.Plugins;
            m_plugins.Click += new EventHandler(menu_Click);
            menu_buttons.AddControl(m_general);
            menu_buttons.AddControl(m_translation);
            menu_buttons.AddControl(m_icons);
            menu_buttons.AddControl(m_toolbars);
            menu_buttons.AddControl(m_highlighters);
            menu_buttons.AddControl(m_extensions);
            menu_buttons.AddControl(m_shortcuts);
            menu_buttons.AddControl(m_plugins);
            // 
            // tabs: each page holds one group, which holds all of the page's controls
            // 
            tabs.Controls.AddRange(new Control[] { tab_g, tab_t, tab_i, tab_tl, tab_h, tab_e, tab_sc, tab_p });
            tabs.Dock = DockStyle.Fill;
            tabs.Name = "tabs";
            tab_g.Controls.Add(g_group);
            tab_g.Name = "tab_g";
            tab_t.Controls.Add(t_group);
            tab_t.Name = "tab_t";
            tab_i.Controls.Add(i_group);
            tab_i.Name = "tab_i";
            tab_tl.Controls.Add(tl_group);
            tab_tl.Name = "tab_tl";
            tab_h.Controls.Add(h_group);
            tab_h.Name = "tab_h";
            tab_e.Controls.Add(e_group);
            tab_e.Name = "tab_e";
            tab_sc.Controls.Add(sc_group);
            tab_sc.Name = "tab_sc";
            tab_p.Controls.Add(p_group);
            tab_p.Name = "tab_p";
            // 
            // g_group
            // 
            g_group.Controls.AddRange(new Control[] { g_statusbar, g_font, g_textcolor, g_backcolor, g_preview });
            g_group.Location = new Point(3, 3);
            g_group.Name = "g_group";
            g_group.Size = new Size(446, 374);
            g_group.String = Strings.General;
            g_statusbar.Location = new Point(6, 19);
            g_statusbar.Name = "g_statusbar";
            g_statusbar.Size = new Size(320, 24);
            g_font.Location = new Point(332, 49);
            g_font.Name = "g_font";
            g_font.Size = new Size(102, 24);
            g_font.String = Strings.Font;
            g_font.Click += new EventHandler(g_font_Click);
            g_textcolor.Location = new Point(332, 79);
            g_textcolor.Name = "g_textcolor";
            g_textcolor.Size = new Size(102, 24);
            g_textcolor.Text = "Text colour";
            g_textcolor.Click += new EventHandler(g_color_Click);
            g_backcolor.Location = new Point(332, 109);
            g_backcolor.Name = "g_backcolor";
            g_backcolor.Size = new Size(102, 24);
            g_backcolor.Text = "Background";
            g_backcolor.Click += new EventHandler(g_color_Click);
            g_preview.BorderStyle = BorderStyle.FixedSingle;
            g_preview.Location = new Point(6, 49);
            g_preview.Name = "g_preview";
            g_preview.Size = new Size(320, 84);
            g_preview.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // t_group
            // 
            t_group.Controls.AddRange(new Control[] { t_list, t_browse });
            t_group.Location = new Point(3, 3);
            t_group.Name = "t_group";
            t_group.Size = new Size(446, 374);
            t_group.String = Strings.Translation;
            t_list.Columns.Add("Language", "Language", 110);
            t_list.Columns.Add("Author", "Author", 110);
            t_list.Columns.Add("Version", "Version", 80);
            t_list.FullRowSelect = true;
            t_list.HideSelection = false;
            t_list.Location = new Point(6, 19);
            t_list.MultiSelect = false;
            t_list.Name = "t_list";
            t_list.Size = new Size(320, 348);
            t_list.View = View.Details;
            t_browse.Location = new Point(332, 19);
            t_browse.Name = "t_browse";
            t_browse.Size = new Size(102, 24);
            t_browse.String = Strings.Browse;
            t_browse.Click += new EventHandler(t_browse_Click);
            // 
            // i_group: IconPackImportPlugin puts its 102x24 button at (332, 19)
            // 
            i_group.Controls.Add(i_list);
            i_group.Location = new Point(3, 3);
            i_group.Name = "i_group";
            i_group.Size = new Size(446, 374);
            i_group.String = Strings.Icons;
            i_list.Columns.Add("Name", "Name", 80);
            i_list.Columns.Add("Author", "Author", 70);
            i_list.Columns.Add("Version", "Version", 50);
            i_list.Columns.Add("Description", "Description", 110);
            i_list.FullRowSelect = true;
            i_list.HideSelection = false;
            i_list.Location = new Point(6, 19);
            i_list.MultiSelect = false;
            i_list.Name = "i_list";
            i_list.Size = new Size(320, 348);
            i_list.View = View.Details;
            // 
            // tl_group
            // 
            tl_group.Controls.AddRange(new Control[] { tl_list, tl_add, tl_remove, tl_up, tl_down });
            tl_group.Location = new Point(3, 3);
            tl_group.Name = "tl_group";
            tl_group.Size = new Size(446, 374);
            tl_group.String = Strings.Toolbars;
            tl_list.Columns.Add("Name", "Name", 80);
            tl_list.Columns.Add("Author", "Author", 70);
            tl_list.Columns.Add("Version", "Version", 50);
            tl_list.Columns.Add("Description", "Description", 110);
            tl_list.FullRowSelect = true;
            tl_list.HideSelection = false;
            tl_list.Location = new Point(6, 19);
            tl_list.MultiSelect = false;
            tl_list.Name = "tl_list";
            tl_list.Size = new Size(320, 348);
            tl_list.View = View.Details;
            tl_add.Icon = Icons.@add;
            tl_add.Location = new Point(332, 19);
            tl_add.Name = "tl_add";
            tl_add.Size = new Size(102, 24);
            tl_add.String = Strings.Add;
            tl_add.Click += new EventHandler(tl_add_Click);
            tl_remove.Icon = Icons.remove;
            tl_remove.Location = new Point(332, 49);
            tl_remove.Name = "tl_remove";
            tl_remove.Size = new Size(102, 24);
            tl_remove.String = Strings.Remove;
            tl_remove.Click += new EventHandler(tl_remove_Click);
            tl_up.Location = new Point(332, 79);
            tl_up.Name = "tl_up";
            tl_up.Size = new Size(102, 24);
            tl_up.String = Strings.Up;
            tl_up.Click += new EventHandler(tl_move_Click);
            tl_down.Location = new Point(332, 109);
            tl_down.Name = "tl_down";
            tl_down.Size = new Size(102, 24);
            tl_down.String = Strings.Down;
            tl_down.Click += new EventHandler(tl_move_Click);
            // 
            // h_group
            // 
            h_group.Controls.AddRange(new Control[] { h_list, h_add, h_remove });
            h_group.Location = new Point(3, 3);
            h_group.Name = "h_group";
            h_group.Size = new Size(446, 374);
            h_group.String = Strings.Highlighters;
            h_list.Columns.Add("Name", "Name", 300);
            h_list.FullRowSelect = true;
            h_list.HideSelection = false;
            h_list.Location = new Point(6, 19);
            h_list.MultiSelect = false;
            h_list.Name = "h_list";
            h_list.Size = new Size(320, 348);
            h_list.View = View.Details;
            h_add.Icon = Icons.@add;
            h_add.Location = new Point(332, 19);
            h_add.Name = "h_add";
            h_add.Size = new Size(102, 24);
            h_add.String = Strings.Add;
            h_add.Click += new EventHandler(h_add_Click);
            h_remove.Icon = Icons.remove;
            h_remove.Location = new Point(332, 49);
            h_remove.Name = "h_remove";
            h_remove.Size = new Size(102, 24);
            h_remove.String = Strings.Remove;
            h_remove.Click += new EventHandler(h_remove_Click);
            // 
            // e_group: the Open dialog's filters above, the Save dialog's below
            // 
            e_group.Controls.AddRange(new Control[] { e_open, e_o_label, e_o_add, e_o_edit, e_o_remove, e_save, e_s_label, e_s_add, e_s_edit, e_s_remove });
            e_group.Location = new Point(3, 3);
            e_group.Name = "e_group";
            e_group.Size = new Size(446, 374);
            e_group.String = Strings.Extensions;
            e_o_label.Location = new Point(6, 19);
            e_o_label.Name = "e_o_label";
            e_o_label.Size = new Size(320, 16);
            e_o_label.String = Strings.Open;
            e_open.Columns.Add("Description", "Description", 150);
            e_open.Columns.Add("Extensions", "Extensions", 150);
            e_open.FullRowSelect = true;
            e_open.HideSelection = false;
            e_open.Location = new Point(6, 37);
            e_open.MultiSelect = false;
            e_open.Name = "e_open";
            e_open.Size = new Size(320, 145);
            e_open.View = View.Details;
            e_o_add.Icon = Icons.@add;
            e_o_add.Location = new Point(332, 37);
            e_o_add.Name = "e_o_add";
            e_o_add.Size = new Size(102, 24);
            e_o_add.String = Strings.Add;
            e_o_add.Click += new EventHandler(e_add_Click);
            e_o_edit.Location = new Point(332, 67);
            e_o_edit.Name = "e_o_edit";
            e_o_edit.Size = new Size(102, 24);
            e_o_edit.String = Strings.Edit;
            e_o_edit.Click += new EventHandler(e_edit_Click);
            e_o_remove.Icon = Icons.remove;
            e_o_remove.Location = new Point(332, 97);
            e_o_remove.Name = "e_o_remove";
            e_o_remove.Size = new Size(102, 24);
            e_o_remove.String = Strings.Remove;
            e_o_remove.Click += new EventHandler(e_remove_Click);
            e_s_label.Location = new Point(6, 188);
            e_s_label.Name = "e_s_label";
            e_s_label.Size = new Size(320, 16);
            e_s_label.String = Strings.Save;
            e_save.Columns.Add("Description", "Description", 150);
            e_save.Columns.Add("Extensions", "Extensions", 150);
            e_save.FullRowSelect = true;
            e_save.HideSelection = false;
            e_save.Location = new Point(6, 206);
            e_save.MultiSelect = false;
            e_save.Name = "e_save";
            e_save.Size = new Size(320, 145);
            e_save.View = View.Details;
            e_s_add.Icon = Icons.@add;
            e_s_add.Location = new Point(332, 206);
            e_s_add.Name = "e_s_add";
            e_s_add.Size = new Size(102, 24);
            e_s_add.String = Strings.Add;
            e_s_add.Click += new EventHandler(e_add_Click);
            e_s_edit.Location = new Point(332, 236);
            e_s_edit.Name = "e_s_edit";
            e_s_edit.Size = new Size(102, 24);
            e_s_edit.String = Strings.Edit;
            e_s_edit.Click += new EventHandler(e_edit_Click);
            e_s_remove.Icon = Icons.remove;
            e_s_remove.Location = new Point(332, 266);
            e_s_remove.Name = "e_s_remove";
            e_s_remove.Size = new Size(102, 24);
            e_s_remove.String = Strings.Remove;
            e_s_remove.Click += new EventHandler(e_remove_Click);
            // 
            // sc_group
            // 
            sc_group.Controls.AddRange(new Control[] { sc_list, sc_control, sc_shift, sc_alt, sc_key, sc_set, sc_remove });
            sc_group.Location = new Point(3, 3);
            sc_group.Name = "sc_group";
            sc_group.Size = new Size(446, 374);
            sc_group.String = Strings.Shortcuts;
            sc_list.Columns.Add("ItemName", "Item Name", 180);
            sc_list.Columns.Add("Shortcut", "Shortcut", 120);
            sc_list.FullRowSelect = true;
            sc_list.HideSelection = false;
            sc_list.Location = new Point(6, 19);
            sc_list.MultiSelect = false;
            sc_list.Name = "sc_list";
            sc_list.Size = new Size(320, 348);
            sc_list.View = View.Details;
            sc_control.Location = new Point(332, 19);
            sc_control.Name = "sc_control";
            sc_control.Size = new Size(102, 20);
            sc_control.Text = "Control";
            sc_shift.Location = new Point(332, 41);
            sc_shift.Name = "sc_shift";
            sc_shift.Size = new Size(102, 20);
            sc_shift.Text = "Shift";
            sc_alt.Location = new Point(332, 63);
            sc_alt.Name = "sc_alt";
            sc_alt.Size = new Size(102, 20);
            sc_alt.Text = "Alt";
            sc_key.DropDownStyle = ComboBoxStyle.DropDownList;
            sc_key.Location = new Point(332, 87);
            sc_key.Name = "sc_key";
            sc_key.Size = new Size(102, 21);
            sc_set.Location = new Point(332, 114);
            sc_set.Name = "sc_set";
            sc_set.Size = new Size(102, 24);
            sc_set.String = Strings.Select;
            sc_set.Click += new EventHandler(sc_set_Click);
            sc_remove.Icon = Icons.remove;
            sc_remove.Location = new Point(332, 144);
            sc_remove.Name = "sc_remove";
            sc_remove.Size = new Size(102, 24);
            sc_remove.String = Strings.Remove;
            sc_remove.Click += new EventHandler(sc_set_Click);
            // 
            // p_group
            // 
            p_group.Controls.AddRange(new Control[] { p_list, p_info, p_activate, p_deactivate });
            p_group.Location = new Point(3, 3);
            p_group.Name = "p_group";
            p_group.Size = new Size(446, 374);
            p_group.String = Strings.Plugins;
            p_list.CheckBoxes = true;
            p_list.Columns.Add("Name", "Name", 300);
            p_list.FullRowSelect = true;
            p_list.HideSelection = false;
            p_list.Location = new Point(6, 19);
            p_list.MultiSelect = false;
            p_list.Name = "p_list";
            p_list.Size = new Size(320, 250);
            p_list.View = View.Details;
            p_list.SelectedIndexChanged += new EventHandler(p_list_SelectedIndexChanged);
            p_info.Location = new Point(6, 275);
            p_info.Name = "p_info";
            p_info.Size = new Size(428, 92);
            p_activate.Location = new Point(332, 19);
            p_activate.Name = "p_activate";
            p_activate.Size = new Size(102, 24);
            p_activate.String = Strings.Activate;
            p_activate.Click += new EventHandler(p_activate_Click);
            p_deactivate.Location = new Point(332, 49);
            p_deactivate.Name = "p_deactivate";
            p_deactivate.Size = new Size(102, 24);
            p_deactivate.String = Strings.Deactivate;
            p_deactivate.Click += new EventHandler(p_activate_Click);
            // 
            // controls_panel
            // 
            controls_panel.Controls.Add(co_apply);
            controls_panel.Controls.Add(co_cancel);
            controls_panel.Dock = DockStyle.Bottom;
            controls_panel.Location = new Point(0, 412);
            controls_panel.Name = "controls_panel";
            controls_panel.Size = new Size(550, 33);
            co_apply.Icon = Icons.apply;
            co_apply.ImageAlign = ContentAlignment.TopLeft;
            co_apply.Location = new Point(328, 6);
            co_apply.Name = "co_apply";
            co_apply.Size = new Size(102, 24);
            co_apply.String = Strings.Apply;
            co_apply.Text = "Apply";
            co_apply.Click += new EventHandler(co_apply_Click);
            co_cancel.Icon = Icons.cancel;
            co_cancel.ImageAlign = ContentAlignment.TopLeft;
            co_cancel.Location = new Point(436, 6);
            co_cancel.Name = "co_cancel";
            co_cancel.Size = new Size(102, 24);
            co_cancel.String = Strings.Cancel;
            co_cancel.Text = "Cancel";
            co_cancel.Click += new EventHandler(co_cancel_Click);
            // 
            // Options
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(550, 445);
            Controls.Add(tabs);
            Controls.Add(menu_panel);
            Controls.Add(controls_panel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Options";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            Load += new EventHandler(Options_Load);
            menu_panel.ResumeLayout(false);
            tabs.ResumeLayout(false);
            controls_panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private Main main;
        /// <summary>
        /// The colours chosen on the General page, as Settings stores them (null: the system's).
        /// </summary>
        private string text_color, back_color;

        public Options()
        {
            main = Static.MainInstance;
            InitializeComponent();
            // The combo holds Keys values rather than text, so sc_set_Click casts SelectedItem
            // straight back to Keys.
            foreach (Keys key in Enum.GetValues(typeof(Keys)))
                sc_key.Items.Add(key);
        }

        /// <summary>
        /// The form is reused, so every show starts again from the settings: the lists are
        /// emptied and refilled, and what an earlier Cancel left on the pages is gone.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            // The title and the plain CheckBox have no String key of their own, so their captions
            // are set from the language here.
            Text = Main.app_language[Strings.Options];
            g_statusbar.Text = Main.app_language[Strings.StatusBar];
            Components.Static.UpdateFormControls(this, true);
            foreach (TabPage page in tabs.TabPages)
            {
                // The cast relies on each page's only control being its GroupBoxX; any other
                // control put first on a page makes it throw.
                Components.Static.UpdateGroupBoxX((GroupBoxX)page.Controls[0], true);
                foreach (Control control in page.Controls[0].Controls)
                {
                    // This is an exact type test, so only plain ListViews are emptied; the other
                    // controls get their values from the assignments below.
                    if (control.GetType() == typeof(ListView))
                    {
                        ((ListView)control).Items.Clear();
                        // Each column is named after its Strings key.
                        foreach (ColumnHeader column in ((ListView)control).Columns)
                            column.Text = Main.app_language[column.Name];
                    }
                }
            }
            p_info.Text = "";

            g_statusbar.Checked = Main.app_settings.status_bar;
            g_preview.Font = Main.app_settings.font;
            // The colours are copied into fields rather than edited in Settings, so Cancel leaves
            // the stored colours alone.
            text_color = Main.app_settings.TextColor;
            back_color = Main.app_settings.BackgroundColor;
            preview();

            // English is built in and has no file; its tag "english" is the value Apply compares
            // against to skip ReadLanguageFile.
            list_add(t_list, "english", "English");
            if (Directory.Exists(Main.System_ROOT + "/translations"))
                foreach (string file in Directory.GetFiles(Main.System_ROOT + "/translations"))
                    list_add(t_list, Path.GetFileName(file), Language.hashTranslation(file));
            // A language picked earlier with Browse is stored as a full path, so it matches no
            // file-name tag and no row is selected. Apply then keeps that language, because
            // selected falls back to the current value.
            select(t_list, Main.app_settings.language);

            icons_fill();

            // These rows keep the live Toolbar object, which tells Apply the strip is already
            // loaded.
            foreach (Toolbar toolbar in Main.app_settings.toolbars)
                list_add(tl_list, toolbar, toolbar.Name, toolbar.Author, toolbar.Version, toolbar.Description);

            // Highlighters are tagged by their full path in the scheme folder, the same form Apply
            // compares with that folder's files.
            foreach (string file in Directory.GetFiles(Main.System_SHEMEFOLDER, "*.xshd"))
                list_add(h_list, file, Path.GetFileName(file));

            filter_fill(e_open, Main.app_settings.extension_open);
            filter_fill(e_save, Main.app_settings.extension_save);

            shortcut_fill(main.Menu_.Items);

            // Plug-ins are matched by Instance.Name, the same key Apply adds to and removes from
            // disabled_plugins.
            foreach (AvailablePlugin plugin in Global.Plugins.AvailablePlugins)
                list_add(p_list, plugin, plugin.Instance.Name).Checked = !Main.app_settings.disabled_plugins.Contains(plugin.Instance.Name);
        }

        /// <summary>
        /// Lists "default" and the packs in Icons/, keeping the row chosen (or, when none is, the
        /// pack in use) selected; the Icon Pack Import plug-in calls it once a pack is imported.
        /// </summary>
        public void icons_fill()
        {
            // The selection is read before Clear, which drops it. A pack picked before an import
            // is therefore still selected afterwards.
            string chosen = selected(i_list, Main.app_settings.icons);
            i_list.Items.Clear();
            list_add(i_list, "default", "default");
            if (Directory.Exists(Main.System_ROOT + "/Icons"))
                foreach (string file in Directory.GetFiles(Main.System_ROOT + "/Icons", "*.xml"))
                    list_add(i_list, Path.GetFileNameWithoutExtension(file), Settings.hashIconPack(file));
            select(i_list, chosen);
        }

        /// <summary>
        /// Adds a row showing columns and keeping tag. Null columns (a file that is no translation,
        /// pack or toolbar) add nothing and give a row outside the list.
        /// </summary>
        private static ListViewItem list_add(ListView list, object tag, params string[] columns)
        {
            // Callers set Selected or Checked on the result without a null test; on this detached
            // row those changes affect nothing.
            if (columns == null)
                return new ListViewItem();
            ListViewItem row = new ListViewItem(columns);
            row.Tag = tag;
            list.Items.Add(row);
            return row;
        }

        private static void select(ListView list, string tag)
        {
            // Every other row is deselected as well; a non-string tag such as a Toolbar never
            // equals the string.
            foreach (ListViewItem row in list.Items)
                row.Selected = tag.Equals(row.Tag);
        }

        /// <summary>
        /// The tag of the selected row, or current when no row is selected.
        /// </summary>
        private static string selected(ListView list, string current)
        {
            // Use this only on lists whose tags are strings (t_list, i_list); any other tag would
            // fail the cast.
            return list.SelectedItems.Count > 0 ? (string)list.SelectedItems[0].Tag : current;
        }

        private static ArrayList tags(ListView list)
        {
            ArrayList ret = new ArrayList();
            foreach (ListViewItem row in list.Items)
                ret.Add(row.Tag);
            return ret;
        }

        private static void remove_selected(ListView list)
        {
            // Each Remove shrinks SelectedItems, so index 0 is taken again until none is left,
            // rather than enumerating a collection that keeps changing.
            while (list.SelectedItems.Count > 0)
                list.SelectedItems[0].Remove();
        }

        private void menu_Click(object sender, EventArgs e)
        {
            // This works because menu_buttons holds the buttons in tab page order; index 3
            // (Toolbars), for example, selects tab_tl.
            tabs.SelectedIndex = menu_buttons.IndexOf(sender);
        }

        private void preview()
        {
            // For Courier New at 10 points, this reads "Courier New 10".
            g_preview.Text = g_preview.Font.Name + " " + g_preview.Font.Size;
            // ParseColor gives Color.Empty for null, which gives the label its default colour.
            g_preview.ForeColor = Settings.ParseColor(text_color);
            g_preview.BackColor = Settings.ParseColor(back_color);
        }

        private void g_font_Click(object sender, EventArgs e)
        {
            // The dialog opens on the pending font held by the preview label, not on the saved
            // one.
            g_fontdialog.Font = g_preview.Font;
            if (g_fontdialog.ShowDialog() == DialogResult.OK)
            {
                g_preview.Font = g_fontdialog.Font;
                preview();
            }
        }

        private void g_color_Click(object sender, EventArgs e)
        {
            if (g_colordialog.ShowDialog() != DialogResult.OK)
                return;
            // The stored text is what ParseColor reads back, so the preview and the next load show
            // the same colour.
            if (sender == g_textcolor)
                text_color = ColorTranslator.ToHtml(g_colordialog.Color);
            else
                back_color = ColorTranslator.ToHtml(g_colordialog.Color);
            preview();
        }

        /// <summary>
        /// The chosen file, or null when the dialog is cancelled.
        /// </summary>
        private string pick()
        {
            return file_dialog.ShowDialog() == DialogResult.OK ? file_dialog.FileName : null;
        }

        /// <summary>
        /// A translation outside translations/ is kept by its full path, which Main also reads.
        /// </summary>
        private void t_browse_Click(object sender, EventArgs e)
        {
            string file = pick();
            // The row is tagged by its full path and selected at once, so Apply switches to it
            // unless another row is picked first.
            if (file != null)
                list_add(t_list, file, Language.hashTranslation(file)).Selected = true;
        }

        /// <summary>
        /// A file hashToolbar does not read as a toolbar is not listed; Apply loads the listed one.
        /// </summary>
        private void tl_add_Click(object sender, EventArgs e)
        {
            string file = pick();
            // The string tag marks the row as a file still to load, unlike the Toolbar tags of
            // strips already on the window.
            if (file != null)
                list_add(tl_list, file, Toolbar.hashToolbar(file));
        }

        private void tl_remove_Click(object sender, EventArgs e)
        {
            remove_selected(tl_list);
        }

        private void tl_move_Click(object sender, EventArgs e)
        {
            if (tl_list.SelectedItems.Count == 0)
                return;
            ListViewItem row = tl_list.SelectedItems[0];
            // Up subtracts one and Down adds one; for the top row, Up gives -1 and the move is
            // refused.
            int index = row.Index + (sender == tl_up ? -1 : 1);
            if (index < 0 || index >= tl_list.Items.Count)
                return;
            // Remove drops the selection, so the row is reselected after Insert to let repeated
            // clicks keep moving it.
            row.Remove();
            tl_list.Items.Insert(index, row);
            row.Selected = true;
        }

        private void h_add_Click(object sender, EventArgs e)
        {
            string file = pick();
            // The tag is the source path, anywhere on disk; Apply copies that file into the scheme
            // folder under its own name.
            if (file != null)
                list_add(h_list, file, Path.GetFileName(file));
        }

        private void h_remove_Click(object sender, EventArgs e)
        {
            remove_selected(h_list);
        }

        /// <summary>
        /// A filter string "Text files|*.txt|All|*.*" gives one row for each description/extensions pair.
        /// </summary>
        private static void filter_fill(ListView list, string filter)
        {
            // A null filter is treated as empty. A leftover odd part, as in "A|*.a|B", is dropped,
            // because only i = 0 passes the test.
            string[] parts = (filter == null ? "" : filter).Split('|');
            for (int i = 0; i + 1 < parts.Length; i += 2)
                list_add(list, null, parts[i], parts[i + 1]);
        }

        private static string filter(ListView list)
        {
            // The rows are joined back as description|extensions pairs. An empty list gives "",
            // which save_add still writes, unlike null.
            string ret = "";
            foreach (ListViewItem row in list.Items)
                ret += (ret == "" ? "" : "|") + row.Text + "|" + row.SubItems[1].Text;
            return ret;
        }

        /// <summary>
        /// The Extensions dialog answers two empty texts when it is cancelled.
        /// </summary>
        private void e_add_Click(object sender, EventArgs e)
        {
            string[] answer = new Extensions(main).AddDialog();
            // Only two empty texts count as a cancel, so a row with just a description or just
            // extensions is still added.
            if (answer[0] + answer[1] != "")
                list_add(sender == e_o_add ? e_open : e_save, null, answer);
        }

        private void e_edit_Click(object sender, EventArgs e)
        {
            ListView list = sender == e_o_edit ? e_open : e_save;
            if (list.SelectedItems.Count == 0)
                return;
            ListViewItem row = list.SelectedItems[0];
            string[] answer = new Extensions(main).EditDialog(row.Text, row.SubItems[1].Text);
            if (answer[0] + answer[1] != "")
            {
                row.Text = answer[0];
                row.SubItems[1].Text = answer[1];
            }
        }

        private void e_remove_Click(object sender, EventArgs e)
        {
            remove_selected(sender == e_o_remove ? e_open : e_save);
        }

        /// <summary>
        /// One row for each named menu item at any depth, showing the key string it has.
        /// </summary>
        private void shortcut_fill(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // IsAssignableFrom lets MenuItemX and other subclasses through; separators and
                // items with no Name are skipped, and so are their children.
                if (!typeof(ToolStripMenuItem).IsAssignableFrom(item.GetType()) || string.IsNullOrEmpty(item.Name))
                    continue;
                shortcut key = shortcut_find((ToolStripMenuItem)item);
                // The row's tag is the menu item. Its Shortcut cell's Tag stays null until Set or
                // Remove, and a null Tag tells Apply to leave that key alone.
                list_add(sc_list, item, item.Name, key == null ? "" : key.keyString);
                shortcut_fill(((ToolStripMenuItem)item).DropDownItems);
            }
        }

        private static shortcut shortcut_find(ToolStripMenuItem item)
        {
            // Shortcuts are matched by reference, since Settings built each one with the menu item
            // itself.
            foreach (shortcut key in Main.app_settings.shortcuts)
                if (key.item == item)
                    return key;
            return null;
        }

        /// <summary>
        /// Set puts the checked modifiers and the listed key on the selected row, Remove puts no
        /// key; the row's key waits in its Shortcut cell's Tag for Apply.
        /// </summary>
        private void sc_set_Click(object sender, EventArgs e)
        {
            if (sc_list.SelectedItems.Count == 0 || (sender == sc_set && sc_key.SelectedItem == null))
                return;
            ListViewItem.ListViewSubItem cell = sc_list.SelectedItems[0].SubItems[1];
            if (sender == sc_set)
            {
                shortcutkey key = new shortcutkey(sc_control.Checked, sc_shift.Checked, sc_alt.Checked, (Keys)sc_key.SelectedItem);
                cell.Text = key.getString;
                // Keys.None in this Tag means no key, while a null Tag means the row was never
                // changed.
                cell.Tag = key.key;
            }
            else
            {
                cell.Text = "";
                cell.Tag = Keys.None;
            }
        }

        private void p_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires while the selection is briefly empty between two rows, so the
            // last details stay.
            if (p_list.SelectedItems.Count == 0)
                return;
            IPlugin plugin = ((AvailablePlugin)p_list.SelectedItems[0].Tag).Instance;
            p_info.Text = Main.app_language[Strings.Author] + ": " + plugin.Author + "\n" + Main.app_language[Strings.Version] + ": " + plugin.Version + "\n" + Main.app_language[Strings.Description] + ": " + plugin.Description;
        }

        /// <summary>
        /// A checked row is a plug-in that Apply leaves running or starts.
        /// </summary>
        private void p_activate_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem row in p_list.SelectedItems)
                row.Checked = sender == p_activate;
        }

        private void co_apply_Click(object sender, EventArgs e)
        {
            Settings settings = Main.app_settings;
            settings.status_bar = g_statusbar.Checked;
            settings.font = g_preview.Font;
            settings.TextColor = text_color;
            settings.BackgroundColor = back_color;
            main.app_SetSettings();
            foreach (Document document in main.Documents)
                if (document != null)
                    document.text_box.Font = settings.font;

            settings.language = selected(t_list, settings.language);
            // The strings are reset to the built-in ones before reading, so choosing english needs
            // no file.
            Main.app_language.set_default();
            // Path.Combine keeps a full path as it is and puts a bare file name in translations/.
            if (settings.language != "english")
                Main.app_language.ReadLanguageFile(Path.Combine(Main.System_ROOT + "/translations", settings.language));

            // load_icons takes out the earlier pack's images before adding the new ones, so with
            // "default" no pack images are left in the collection.
            settings.icons = selected(i_list, settings.icons);
            settings.load_icons();

            // A listed file is a toolbar to load; one no longer listed leaves the window.
            ArrayList toolbars = new ArrayList();
            foreach (ListViewItem row in tl_list.Items)
            {
                // toolbar_add also appends each newly loaded toolbar to settings.toolbars, so the
                // next loop meets those too; they are in toolbars, so they are kept.
                object toolbar = row.Tag.GetType() == typeof(Toolbar) ? row.Tag : settings.toolbar_add((string)row.Tag);
                // A file that no longer loads gives null, so it drops out of this list and out of
                // Config.xml.
                if (toolbar != null)
                    toolbars.Add(toolbar);
            }
            foreach (Toolbar toolbar in settings.toolbars)
                if (!toolbars.Contains(toolbar))
                    toolbar.Delete();
            settings.toolbars = toolbars;
            // As in Main_Load: the strips stack under the menu in list order.
            for (int i = toolbars.Count - 1; i >= 0; i--)
                ((Toolbar)toolbars[i]).nToolbar.SendToBack();
            // For toolbars A then B, B goes back first, then A, then the menu, so the top-docked
            // order is menu, A, B.
            main.Menu_.SendToBack();
            main.UpdateControls(true);

            // Scheme files that are not listed are deleted. A listed file from elsewhere is copied
            // in under its own name, but an existing file of that name is not replaced.
            ArrayList highlighters = tags(h_list);
            foreach (string file in Directory.GetFiles(Main.System_SHEMEFOLDER, "*.xshd"))
                if (!highlighters.Contains(file))
                    File.Delete(file);
            foreach (string file in highlighters)
                if (!File.Exists(Main.System_SHEMEFOLDER + Path.GetFileName(file)))
                    File.Copy(file, Main.System_SHEMEFOLDER + Path.GetFileName(file));
            main.highlighterItems();

            settings.extension_open = filter(e_open);
            settings.extension_save = filter(e_save);

            foreach (ListViewItem row in sc_list.Items)
            {
                // Rows that Set or Remove never touched keep their key as it is.
                if (row.SubItems[1].Tag == null)
                    continue;
                shortcut key = shortcut_find((ToolStripMenuItem)row.Tag);
                // An item without a shortcut entry gets one first, with no key, and then takes the
                // chosen key.
                if (key == null)
                    settings.shortcuts.Add(key = new shortcut((ToolStripMenuItem)row.Tag, Keys.None, null));
                if ((Keys)row.SubItems[1].Tag == Keys.None)
                    key.ClearKey();
                else
                    key.ChangeKey((Keys)row.SubItems[1].Tag, row.SubItems[1].Text);
            }

            foreach (ListViewItem row in p_list.Items)
            {
                IPlugin plugin = ((AvailablePlugin)row.Tag).Instance;
                // Only a change of state acts: a checked, disabled plug-in is initialized, and an
                // unchecked, running one is disposed. Unchanged rows are left alone.
                bool disabled = settings.disabled_plugins.Contains(plugin.Name);
                if (row.Checked && disabled)
                {
                    plugin.Initialize();
                    settings.disabled_plugins.Remove(plugin.Name);
                }
                else if (!row.Checked && !disabled)
                {
                    plugin.Dispose();
                    settings.disabled_plugins.Add(plugin.Name);
                }
            }
            Close();
        }

        private void co_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
