/*
 * Pairs a text shown to the user with an arbitrary value object. Both can be replaced after
 * construction, and ToString hands back the text so a list showing this object displays it instead
 * of the value.
 */
namespace BelvaLor.Kernel
{
    public class ComboObject
    {
        private object val;
        private string display;

        public ComboObject(string display, object myvalue)
        {
            this.display = display;
            val = myvalue;
        }

        public object Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }

        public string Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
            }
        }

        /// <summary>
        /// Returns the display text, not Value, so any control that renders items through ToString
        /// shows this text; a null display yields null.
        /// </summary>
        public override string ToString()
        {
            return this.display;
        }
    }
}
