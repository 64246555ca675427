/*
 * Stores a name paired with a Color through plain get/set properties; the empty constructor leaves
 * Name null and Value at the default Color until set.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Pumper_By_Garnenex
{
    internal class Bloom
    {
        private string _Name;
        private Color _Value;

        public string Name
        {
            get{return _Name;}
            set{_Name = value;}
        }

      
        public Color Value
        {
            get{return _Value;}
            set{_Value = value;}
        }

        public Bloom()
        {
        }

        public Bloom(string name, Color value)
        {
            _Name = name;
            _Value = value;
        }
    }
}
