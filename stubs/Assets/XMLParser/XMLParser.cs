// Stand-in for the small XML parser script that RollCredits uses: ParseString gives, in document
// order, one Hashtable per element inside the root element, holding that element's attributes
// (name to value). System.Xml does the parsing. The credits file is, for example:
// <credits><entry type="title" name="Programmierung"/><entry type="guy" name="A. Person"/></credits>
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class XMLParser
{
	public Hashtable[] ParseString(string text)
	{
		XmlDocument dokument = new XmlDocument();
		dokument.LoadXml(text);
		List<Hashtable> elemente = new List<Hashtable>();
		foreach (XmlElement element in dokument.DocumentElement.GetElementsByTagName("*"))
		{
			Hashtable attribute = new Hashtable();
			foreach (XmlAttribute a in element.Attributes) attribute[a.Name] = a.Value;
			elemente.Add(attribute);
		}
		return elemente.ToArray();
	}
}
