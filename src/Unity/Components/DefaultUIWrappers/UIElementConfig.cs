/*
 * Describes a UI element: its pixel inset, world position, texture path and content type name. It
 * can be created empty, copied from another config, or parsed from XML.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	public class UIElementConfig
	{
		/// <summary>
		/// ContentTypeName is not set by FillFromXML, so it stays null for configs built here.
		/// </summary>
		public UIElementConfig(string xml)
		{
			FillFromXML(xml);
		}

		public UIElementConfig()
		{
			Inset = new Rect(0,0,0,0);
			Position = Vector3.zero;
			TexturePath = string.Empty;
		    // Marks a content type that was never assigned, unlike the null left by the XML
		    // constructor.
		    ContentTypeName = "NOT_SETTED";
        }


		public UIElementConfig(UIElementConfig config)
		{
			// Rect and Vector3 are value types and strings are immutable, so the copy shares
			// nothing mutable with the source.
			Inset = config.Inset;
			Position = config.Position;
			TexturePath = config.TexturePath;
			ContentTypeName = config.ContentTypeName;
		}

		public Rect Inset;
		public Vector3 Position;
		public string TexturePath;
		public string ContentTypeName;

		public void FillFromXML(string xml)
		{
			XmlDocument doc = new XmlDocument();
			// External DTDs and entities are not resolved while loading.
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			// Expects a UIElement element containing TexturePath, Inset (x, y, width, height) and
			// Position (x, y, z) children. If any is missing, a null node makes the following
			// reads throw NullReferenceException.
			XmlNode node = doc.DocumentElement.SelectSingleNode("//UIElement");
	
			TexturePath = node["TexturePath"].InnerText;
			Inset = new Rect(0,0,0,0);
			// "//" searches the whole document, so the first Inset anywhere wins. Numbers are
			// parsed with the invariant culture's format.
			Inset.x = (float) Convert.ToDouble(node.SelectSingleNode("//Inset")["x"].InnerText, CultureInfo.InvariantCulture);
			Inset.y = (float) Convert.ToDouble(node.SelectSingleNode("//Inset")["y"].InnerText, CultureInfo.InvariantCulture);
			Inset.width = (float) Convert.ToDouble(node.SelectSingleNode("//Inset")["width"].InnerText, CultureInfo.InvariantCulture);
			Inset.height = (float) Convert.ToDouble(node.SelectSingleNode("//Inset")["height"].InnerText, CultureInfo.InvariantCulture);
			// Position starts at zero and, like Inset, is then filled from the first Position
			// found anywhere in the document.
			Position = Vector3.zero;
			Position.x = (float) Convert.ToDouble(node.SelectSingleNode("//Position")["x"].InnerText, CultureInfo.InvariantCulture);
			Position.y = (float) Convert.ToDouble(node.SelectSingleNode("//Position")["y"].InnerText, CultureInfo.InvariantCulture);
			Position.z = (float) Convert.ToDouble(node.SelectSingleNode("//Position")["z"].InnerText, CultureInfo.InvariantCulture);

		}
	}
}
