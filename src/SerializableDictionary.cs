using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using UnityEngine;

/// <summary>
/// Each entry is stored as an item element holding a key element and a value element. ReadXml
/// expects exactly the layout that WriteXml produces.
/// </summary>
[XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue> 
: Dictionary<TKey, TValue>, IXmlSerializable
{
    #region IXmlSerializable Members
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        return null;
    }
 
    /// <summary>
    /// Entries are added to whatever the dictionary already holds. A repeated key, or one already
    /// present before reading, makes Add throw ArgumentException.
    /// </summary>
    public void ReadXml(System.Xml.XmlReader reader)
    {
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
 
        // The flag must be read before Read() moves past the start tag. An empty element has no
        // end tag, so reading on would consume the parent's content.
        bool wasEmpty = reader.IsEmptyElement;
        reader.Read();
 
        // Check to see if the list was empty to prevent
        // run away reading
        if (wasEmpty)
            return;
 
        // Loop  through all elements until we reach the 
        // end of the list
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // pull out this item from the dictionary
            reader.ReadStartElement("item");
 
            // Read the key from the serialized object
            reader.ReadStartElement("key");
            // Each key and value carries its own root element from its serializer, nested inside
            // the key or value wrapper.
            TKey key = (TKey)keySerializer.Deserialize(reader);
            reader.ReadEndElement();
 
            // Read the value for the given key
            reader.ReadStartElement("value");
            TValue value = (TValue)valueSerializer.Deserialize(reader);
            reader.ReadEndElement();
 
            // Add the item to the dictionary
            this.Add(key, value);
 
            // Take out the end of "item"
            reader.ReadEndElement();
 
            // move to the next item
            reader.MoveToContent();
        }
 
        // Read out the end of "diciontary"
        reader.ReadEndElement();
    }
 
    /// <summary>
    /// Only item elements are written. The enclosing dictionary element is opened and closed by the
    /// calling serializer.
    /// </summary>
    public void WriteXml(System.Xml.XmlWriter writer)
    {
        // Define the serializers
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
 
        // Iterate of the keys for the dictionary
        foreach (TKey key in this.Keys)
        {
            // Add an item to the serialized file
            writer.WriteStartElement("item");
 
            // Serialize the key
            writer.WriteStartElement("key");
            keySerializer.Serialize(writer, key);
            writer.WriteEndElement();
 
            // Serialize the object based on 
            // the keyvalue pair
            writer.WriteStartElement("value");
            TValue value = this[key];
            valueSerializer.Serialize(writer, value);
            writer.WriteEndElement();
 
            // End the item
            writer.WriteEndElement();
        }
    }
    #endregion
}
