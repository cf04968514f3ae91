/*
 * Builds XML-serializable snapshots of a ScreenLink tree by copying properties from live
 * ScreenLinks recursively in the constructors. The simple form keeps role, name, value and only
 * visible children. The full form also records the state flags, window class and location, and it
 * keeps every child. Both forms serialize themselves with XmlSerializer and return null if
 * serialization fails.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;
using System.Xml.Serialization;
using System.IO;


namespace RenneVo.Scripting.Connectors
{
  [XmlRoot("ScreenLink")]
  public class ScreenLinkXMLSimple
  {
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create instances.
    /// </summary>
    public ScreenLinkXMLSimple(){}

    public ScreenLinkXMLSimple(ScreenLink slink)
    {
      this.Role = slink.Role;
      this.Name = slink.Name;
      this.Value = slink.Value;

      List<ScreenLinkXMLSimple> clinks = new List<ScreenLinkXMLSimple>();

      // Each child is read from the live ScreenLink and converted recursively, so the whole
      // subtree is walked at construction time.
      foreach (ScreenLink child in slink.ChildLinks)
      {
        // A child that is not visible is dropped together with its entire subtree.
        if (child.IsVisible)
          clinks.Add(new ScreenLinkXMLSimple(child));
      }
      this.ChildLinks = clinks.ToArray();
    }

    /// <summary>
    /// Children are written as ScreenLink elements inside a ChildLinks element, which matches the
    /// XmlRoot name, so every level of the tree has the same shape.
    /// </summary>
    [XmlArray("ChildLinks"), XmlArrayItem("ScreenLink")]
    public ScreenLinkXMLSimple[] ChildLinks;

    public string Name;
    public AccessibleRole Role;
    public string Value;

    public string SerializeToXML()
    {
      StringWriter xml = new StringWriter();

      XmlSerializer serializer;
      // Any failure while creating the serializer or while writing yields null instead of an
      // exception, so callers must check for null.
      try
      {
        serializer = new XmlSerializer(this.GetType());
      }
      catch
      {
        return null;
      }

      try
      {
        serializer.Serialize(xml, this);
      }
      catch
      {
        return null;
      }
      finally
      {
        // Closing in finally does not lose the text, because ToString on a closed StringWriter
        // still returns what was written.
        xml.Close();
      }
      return xml.ToString();
    }
  }

  [XmlRoot("ScreenLink")]
  public class ScreenLinkXML
  {
    public ScreenLinkXML(){}

    public ScreenLinkXML(ScreenLink slink)
    {
      this.Role = slink.Role;
      this.Name = slink.Name;
      this.Value = slink.Value;
      this.IsAvailable = slink.IsAvailable;
      this.IsChecked = slink.IsChecked;
      this.IsOffscreen = slink.IsOffscreen;
      this.IsReadOnly = slink.IsReadOnly;
      this.IsSelected = slink.IsSelected;
      this.IsVisible = slink.IsVisible;
      this.WindowClass = slink.WindowClass;
      this.Location = slink.Location;

      List<ScreenLinkXML> clinks = new List<ScreenLinkXML>();

      // Unlike the simple form, every child is kept, whether it is visible or not.
      foreach (ScreenLink child in slink.ChildLinks)
      {
        clinks.Add(new ScreenLinkXML(child));
      }
      this.ChildLinks = clinks.ToArray();
    }

    [XmlArray("ChildLinks"), XmlArrayItem("ScreenLink")]
    public ScreenLinkXML[] ChildLinks;
    public bool IsAvailable;
    public bool IsChecked;
    public bool IsOffscreen;
    public bool IsReadOnly;
    public bool IsSelected;
    public bool IsVisible;

    public Rectangle Location;
    public string Name;
    public AccessibleRole Role;
    public string Value;
    public string WindowClass;

    public string SerializeToXML()
    {
      StringWriter xml = new StringWriter();
      XmlSerializer serializer;
      
      try
      {
        serializer = new XmlSerializer(this.GetType());
      }
      catch
      {
        return null;
      }
      
      try
      {
        serializer.Serialize(xml, this);
      }
      catch
      {
        return null;
      }
      finally
      {
        xml.Close();
      }
      return xml.ToString();
    }

  }
}
