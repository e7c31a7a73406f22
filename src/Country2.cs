using System.Collections.Generic;
using System.Xml;

namespace Timer
{
    class Country2
    {
        public string Name;
        public List<Province2> Provinces = new List<Province2>();

        public Country2(XmlElement element)
        {
        }
    }
}
