/*
 * Re-applies the current language text and icon pack to the app's custom controls by walking
 * control trees. When a control's String is not none, each Update method sets its Text from
 * Main.app_language. Only when UpdateIcons is true does it also set the control's image from the
 * main window's icon list, keyed by the Icon enum name, and it clears the image when that key is
 * missing. Container methods dispatch on exact runtime type, so subclasses of the listed types and
 * all other control types are skipped. The main window is reached as Notepad_X.Static because
 * inside this class the bare name Static means the class itself.
 */
using System;
using System.Windows.Forms;
using Notepad_X.Classes;

namespace Notepad_X.Components
{
    public static class Static
    {
        /// <summary>
        /// Looks only at the form's direct children of exact type MenuStrip, ToolStrip or Panel.
        /// Deeper controls are reached only through those, so, for example, a ToolStrip inside a
        /// Panel is not visited.
        /// </summary>
        public static void UpdateFormControls(Form Form, bool UpdateIcons)
        {
            foreach (Control Control in Form.Controls)
            {
                if (Control.GetType() == typeof(MenuStrip))
                    UpdateMenuStrip((MenuStrip)Control, UpdateIcons);
                else if (Control.GetType() == typeof(ToolStrip))
                    UpdateToolStrip((ToolStrip)Control, UpdateIcons);
                else if (Control.GetType() == typeof(Panel))
                    UpdatePanel((Panel)Control, UpdateIcons);
            }
        }

        /// <summary>
        /// Handles only ButtonX and MenuButton children and does not descend into nested
        /// containers.
        /// </summary>
        public static void UpdatePanel(Panel Panel, bool UpdateIcons)
        {
            foreach (Control Control in Panel.Controls)
            {
                if (Control.GetType() == typeof(ButtonX))
                    UpdateButtonX((ButtonX)Control, UpdateIcons);
                else if (Control.GetType() == typeof(MenuButton))
                    UpdateMenuButton((MenuButton)Control, UpdateIcons);
            }
        }

        /// <summary>
        /// Unlike UpdatePanel, this also covers GroupBoxX, which recurses, and LabelX, but not
        /// MenuButton.
        /// </summary>
        public static void UpdateUserControl(UserControl UserControl, bool UpdateIcons)
        {
            foreach (Control Control in UserControl.Controls)
            {
                if (Control.GetType() == typeof(ButtonX))
                    UpdateButtonX((ButtonX)Control, UpdateIcons);
                else if (Control.GetType() == typeof(GroupBoxX))
                    UpdateGroupBoxX((GroupBoxX)Control, UpdateIcons);
                else if (Control.GetType() == typeof(LabelX))
                    UpdateLabelX((LabelX)Control, UpdateIcons);
            }
        }

        /// <summary>
        /// Updates the group box itself, with its icon drawn as BackgroundImage, then recurses into
        /// child ButtonX, GroupBoxX and LabelX controls, so nested group boxes at any depth are
        /// reached.
        /// </summary>
        public static void UpdateGroupBoxX(GroupBoxX GroupBox, bool UpdateIcons)
        {
            if (GroupBox.String != Strings.none)
            {
                GroupBox.Text = Main.app_language[GroupBox.String];
            }
            if (UpdateIcons && GroupBox.Icon != Icons.none)
            {
                // Icons are keyed by the enum member name; a key the pack lacks clears the image,
                // so no image of an earlier pack stays.
                string Name = Enum.GetName(typeof(Icons), GroupBox.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    GroupBox.BackgroundImage = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    GroupBox.BackgroundImage = null;
                }
            }
            foreach (Control Control in GroupBox.Controls)
            {
                if (Control.GetType() == typeof(ButtonX))
                    UpdateButtonX((ButtonX)Control, UpdateIcons);
                else if (Control.GetType() == typeof(GroupBoxX))
                    UpdateGroupBoxX((GroupBoxX)Control, UpdateIcons);
                else if (Control.GetType() == typeof(LabelX))
                    UpdateLabelX((LabelX)Control, UpdateIcons);
            }
        }

        /// <summary>
        /// Menu bars are checked for MenuItemX and ToolBarButtonX items; ToolBarLabelX items are
        /// handled only on tool strips.
        /// </summary>
        public static void UpdateMenuStrip(MenuStrip MenuStrip, bool UpdateIcons)
        {
            foreach (ToolStripItem Item in MenuStrip.Items)
            {
                if (Item.GetType() == typeof(MenuItemX))
                    UpdateMenuItemX((MenuItemX)Item, UpdateIcons);
                else if (Item.GetType() == typeof(ToolBarButtonX))
                    UpdateToolBarButtonX((ToolBarButtonX)Item, UpdateIcons);
            }
        }

        /// <summary>
        /// Handles the three item types that Toolbar builds from XML, so a strip created there can
        /// be refreshed here; drop-down menus are reached through UpdateMenuItemX.
        /// </summary>
        public static void UpdateToolStrip(ToolStrip ToolStrip, bool UpdateIcons)
        {
            foreach (ToolStripItem Item in ToolStrip.Items)
            {
                if (Item.GetType() == typeof(MenuItemX))
                    UpdateMenuItemX((MenuItemX)Item, UpdateIcons);
                else if (Item.GetType() == typeof(ToolBarButtonX))
                    UpdateToolBarButtonX((ToolBarButtonX)Item, UpdateIcons);
                else if (Item.GetType() == typeof(ToolBarLabelX))
                    UpdateToolBarLabelX((ToolBarLabelX)Item, UpdateIcons);
            }
        }

        /// <summary>
        /// Context menus get only their MenuItemX entries updated, each recursing through its own
        /// drop-down.
        /// </summary>
        public static void UpdateContextMenuStrip(ContextMenuStrip ContextMenuStrip, bool UpdateIcons)
        {
            foreach (ToolStripItem Item in ContextMenuStrip.Items)
            {
                if (Item.GetType() == typeof(MenuItemX))
                    UpdateMenuItemX((MenuItemX)Item, UpdateIcons);
            }
        }

        /// <summary>
        /// With String none, Text is left as it is. With UpdateIcons false, the image is left as it
        /// is, so a language change alone keeps the current icons.
        /// </summary>
        public static void UpdateLabelX(LabelX Label, bool UpdateIcons)
        {
            if (Label.String != Strings.none)
            {
                Label.Text = Main.app_language[Label.String];
            }
            if (UpdateIcons && Label.Icon != Icons.none)
            {
                string Name = Enum.GetName(typeof(Icons), Label.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    Label.Image = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    Label.Image = null;
                }
            }
        }

        public static void UpdateMenuItemX(MenuItemX MenuItem, bool UpdateIcons)
        {
            if (MenuItem.String != Strings.none)
            {
                MenuItem.Text = Main.app_language[MenuItem.String];
            }
            if (UpdateIcons && MenuItem.Icon != Icons.none)
            {
                string Name = Enum.GetName(typeof(Icons), MenuItem.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    MenuItem.Image = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    MenuItem.Image = null;
                }
            }
            // Recurses into sub-menus, but only into MenuItemX entries; other entries, including
            // the ToolBarLabelX subitems that Toolbar puts in drop-downs, are not visited.
            foreach (ToolStripItem DropDownItem in MenuItem.DropDownItems)
            {
                if (DropDownItem.GetType() == typeof(MenuItemX))
                {
                    UpdateMenuItemX((MenuItemX)DropDownItem, UpdateIcons);
                }
            }
        }

        public static void UpdateToolBarButtonX(ToolBarButtonX ToolBarButton, bool UpdateIcons)
        {
            if (ToolBarButton.String != Strings.none)
            {
                // Tool strip items also copy the translated text to ToolTipText, which the strips
                // Toolbar builds show on hover.
                ToolBarButton.Text = ToolBarButton.ToolTipText = Main.app_language[ToolBarButton.String];
            }
            if (UpdateIcons && ToolBarButton.Icon != Icons.none)
            {
                string Name = Enum.GetName(typeof(Icons), ToolBarButton.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    ToolBarButton.Image = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    ToolBarButton.Image = null;
                }
            }
        }

        public static void UpdateToolBarLabelX(ToolBarLabelX ToolBarLabel, bool UpdateIcons)
        {
            if (ToolBarLabel.String != Strings.none)
            {
                ToolBarLabel.Text = ToolBarLabel.ToolTipText = Main.app_language[ToolBarLabel.String];
            }
            if (UpdateIcons && ToolBarLabel.Icon != Icons.none)
            {
                string Name = Enum.GetName(typeof(Icons), ToolBarLabel.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    ToolBarLabel.Image = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    ToolBarLabel.Image = null;
                }
            }
        }

        public static void UpdateButtonX(ButtonX Button, bool UpdateIcons)
        {
            if (Button.String != Strings.none)
            {
                Button.Text = Main.app_language[Button.String];
            }
            if (UpdateIcons && Button.Icon != Icons.none)
            {
                string Name = Enum.GetName(typeof(Icons), Button.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    Button.Image = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    Button.Image = null;
                }
            }
        }

        /// <summary>
        /// MenuButton gets the same text and image treatment; it is reached only through
        /// UpdatePanel.
        /// </summary>
        public static void UpdateMenuButton(MenuButton mButton, bool UpdateIcons)
        {
            if (mButton.String != Strings.none)
            {
                mButton.Text = Main.app_language[mButton.String];
            }
            if (UpdateIcons && mButton.Icon != Icons.none)
            {
                string Name = Enum.GetName(typeof(Icons), mButton.Icon);
                if (Notepad_X.Static.MainInstance.IconsCollection.Images.ContainsKey(Name))
                {
                    mButton.Image = Notepad_X.Static.MainInstance.IconsCollection.Images[Name];
                }
                else
                {
                    mButton.Image = null;
                }
            }
        }
    }
}
