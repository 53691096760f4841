/*
 * Wraps a key name for display. ToString returns the key unchanged unless it equals "Columns", in
 * which case it shows the localized word for custom in angle brackets, with an ellipsis inside the
 * brackets when showEllipsis is true (the default).
 */
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
    public class KeyColumnSpecimen
    {
        private static string StringKeyColumns = string.Format("<{0}>", (object)GlossaryRes.Custom);
        private static string StringKeyColumnsEllipsis = string.Format("<{0}...>", (object)GlossaryRes.Custom);
        private string _key;
        private bool _showEllipsis;

        public string Key
        {
            get
            {
                return this._key;
            }
        }

        public KeyColumnSpecimen(string key, bool showEllipsis = true)
        {
            this._key = key;
            this._showEllipsis = showEllipsis;
        }

        public override string ToString()
        {
            if (!(this._key == "Columns"))
                return this._key;
            if (!this._showEllipsis)
                return KeyColumnSpecimen.StringKeyColumns;
            return KeyColumnSpecimen.StringKeyColumnsEllipsis;
        }
    }
}
