/*
 * Holds one text description; with no access modifier the class is internal.
 */
namespace jaltaRen.Installations
{
    class Message
    {
        string m_description;
        public string Description
        {
            get { return m_description; }
            set { this.m_description = value; }
        }
    }
}
