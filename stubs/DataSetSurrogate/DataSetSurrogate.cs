// Stand-in for Microsoft's DataSetSurrogate sample class (not served by any package registry):
// a serializable carrier of a DataSet, here holding the DataSet as XML with its schema.
using System;
using System.Data;
using System.IO;

[Serializable]
public class DataSetSurrogate
{
    private string xml;

    public DataSetSurrogate(DataSet dataSet)
    {
        using (StringWriter writer = new StringWriter())
        {
            dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
            xml = writer.ToString();
        }
    }

    public DataSet ConvertToDataSet()
    {
        DataSet dataSet = new DataSet();
        dataSet.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
        return dataSet;
    }
}
