/*
 * Builds a list of Country2 objects from Paket\Konum.xml next to the executable. The constructor
 * fixes the path, and each LoadCountries call parses the file again; if loading fails, an empty
 * list comes back.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Timer;

namespace Timer
{
  internal class DocumentLocation
  {
    private string XmlAdress;
    private XmlDocument doc;

    public DocumentLocation()
    {
      XmlAdress = Path.GetDirectoryName(Application.ExecutablePath) + "\\Paket\\Konum.xml";
    }

    public List<Country2> LoadCountries()
    {
      List<Country2> countries = new List<Country2>();
      doc = new XmlDocument();
      doc.XmlResolver = null;

      try
      {
        doc.Load(XmlAdress);
      }
      catch
      {
        return countries;
      }
      XmlNode parentNode = doc.DocumentElement;
      XmlNode headNode = parentNode.FirstChild;
      XmlNode mainNode;

      #region DocHeader
      // Entries are read only when the root's first child reads "MapPath"; one Country2 is built
      // from each child of the root's second child.
      if (headNode.InnerText.Trim() == "MapPath")
      {
        mainNode = parentNode.ChildNodes[1];
        foreach (XmlNode node in mainNode.ChildNodes)
        {
          countries.Add(new Country2((XmlElement)node));
        }
      }
      #endregion
      return countries;
    }
  }
}
