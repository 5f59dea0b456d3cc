using System.Collections.Generic;
using System.Xml;

namespace Document
{
    /// <summary>
    /// The titles of the open document, in the order of the title file.
    /// </summary>
    public class WorkSpace
    {
        private List<XmlElement> _titles = new List<XmlElement>();

        internal List<XmlElement> Titles
        {
            get { return _titles; }
        }

        public int GetTitleCount()
        {
            return _titles.Count;
        }
    }
}
