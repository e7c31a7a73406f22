using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Timer
{
    /// <summary>
    /// One country of Paket\Konum.xml: &lt;Country Name=".."&gt; holding &lt;Province Name=".."&gt;
    /// elements, each holding &lt;District Name=".." Code Start End Limit Weight /&gt; (latitude
    /// degrees and minutes, longitude degrees and minutes, UTC offset in hours).
    /// </summary>
    class Country2
    {
        public string Name;
        public List<Province2> Provinces = new List<Province2>();

        public Country2(XmlElement element)
        {
            Name = element.GetAttribute("Name");
            foreach (XmlElement p in element.GetElementsByTagName("Province"))
            {
                Province2 province = new Province2();
                province.Name = p.GetAttribute("Name");
                foreach (XmlElement d in p.GetElementsByTagName("District"))
                {
                    province.Districts.Add(new District2(d.GetAttribute("Name"),
                        int.Parse(d.GetAttribute("Code")), int.Parse(d.GetAttribute("Start")),
                        int.Parse(d.GetAttribute("End")), int.Parse(d.GetAttribute("Limit")),
                        float.Parse(d.GetAttribute("Weight"), CultureInfo.InvariantCulture)));
                }
                Provinces.Add(province);
            }
        }
    }
}
