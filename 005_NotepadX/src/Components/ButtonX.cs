/*
 * Extends the WinForms Button with an Icons value and a Strings value, plus the string keys
 * IconKey and StringKey. The set overloads that take enums write both the enum property and its
 * name as key, so the two stay in step. Overloads taking strings change only the keys and leave
 * the enum properties as they were. Setting Icon or String calls Invalidate so the button
 * repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Notepad_X.Classes;

namespace Notepad_X.Components
{
    public class ButtonX : Button
    {
        #region Backing Fields

        public string IconKey;
        public string StringKey;
        private Icons oIcon;
        private Strings oString;
        #endregion

        #region Constructor

        public ButtonX() : base()
        {
            TextAlign = ContentAlignment.MiddleRight;
            ImageAlign = ContentAlignment.MiddleLeft;
            IconKey = null;
            StringKey = null;
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one leaves TextAlign and ImageAlign at
        /// Button's defaults.
        /// </summary>
        public ButtonX(string _ImageKey) : base() 
        {
            IconKey = _ImageKey;
            StringKey = null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// DefaultValue only tells the designer which value not to serialize; the field itself
        /// starts at the enum's zero value.
        /// </summary>
        [DefaultValue(Icons.none)]
        public Icons Icon
        {
            set
            {
                oIcon = value;
                Invalidate();
            }
            get { return oIcon; }
        }
        [DefaultValue(Strings.none)]
        public Strings String
        {
            set
            {
                oString = value;
                Invalidate();
            }
            get { return oString; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Only the keys change here; Icon and String keep their earlier values.
        /// </summary>
        public void set(string _StringKey, string _ImageKey)
        {
            IconKey = _ImageKey;
            StringKey = _StringKey;
        }
        public void set(string _StringKey, Icons _Icon)
        {         
            StringKey = _StringKey;
            Icon = _Icon;
            IconKey = Enum.GetName(typeof(Icons), _Icon);
        }
        public void set(Strings _String, Icons _Icon)
        {
            String = _String;
            StringKey = Enum.GetName(typeof(Strings), _String);
            Icon = _Icon;
            IconKey = Enum.GetName(typeof(Icons), _Icon);
        }
        public void set(string _StringKey)
        {
            StringKey = _StringKey;
        }
        public void set(Icons _Icon)
        {
            Icon = _Icon;
            IconKey = Enum.GetName(typeof(Icons), _Icon);
        }
        #endregion
    }
}
