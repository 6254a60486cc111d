/*
 * Pairs a display name with an integer value; ToString shows both, so name "Mon" and value 1 give
 * name: 'Mon', value: 1.
 */
namespace jaltaRen.CustomControls
{
    public class CCBoxItem
    {
        int val;
        string name;

        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Leaves Name null and Value 0 until they are set.
        /// </summary>
        public CCBoxItem()
        {

        }

        public CCBoxItem(string name, int val)
        {
            this.name = name;
            this.val = val;
        }

        public override string ToString()
        {
            return string.Format("name: '{0}', value: {1}", name, val);
        }
    }
}
