/*
 * Stores a window's size, state and position as user-scoped settings that persist between runs.
 * Each property reads and writes the base class's string-keyed store and casts the stored object
 * back to its type. When nothing has been saved, the default string is used, so a first start gets
 * an 800 by 600 window at 100, 100 in Normal state.
 */
using System.Configuration;
using System.Windows.Forms;
using System.Drawing;

namespace DBUpdater
{
    public sealed class FormSettings : ApplicationSettingsBase
    {
        [UserScopedSetting()]
        [DefaultSettingValue("800, 600")]
        public Size FormSize
        {
            get
            {
                // The key must match the property name, because the base class looks settings up
                // by property name.
                return ((Size)(this["FormSize"]));
            }
            set
            {
                this["FormSize"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("Normal")]
        public FormWindowState WindowState
        {
            get
            {
                return ((FormWindowState)(this["WindowState"]));
            }
            set
            {
                this["WindowState"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("100")]
        public int Top
        {
            get
            {
                return ((int)(this["Top"]));
            }
            set
            {
                this["Top"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("100")]
        public int Left
        {
            get
            {
                return ((int)(this["Left"]));
            }
            set
            {
                this["Left"] = value;
            }
        }
    }
}
