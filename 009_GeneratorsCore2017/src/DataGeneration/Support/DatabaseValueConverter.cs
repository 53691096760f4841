using System;
using System.Globalization;
using System.Linq;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;

namespace DataGeneration.Support
{
  internal class DatabaseValueConverter : IDgDatabaseValueConverter
  {
    private static readonly string[] SpatialTypes = { "POINT", "LINESTRING", "POLYGON", "MULTIPOINT", "MULTILINESTRING", "MULTIPOLYGON", "GEOMETRY", "GEOMETRYCOLLECTION", "GEOMCOLLECTION" };

    public bool ConvertToProdiderType(DgColumnType c, object s, out object t)
    {
      t = s;
      if (s == null || Convert.IsDBNull(s) || !SpatialTypes.Contains(c.Name, StringComparer.OrdinalIgnoreCase))
        return false;

      byte[] wkb = s as byte[];
      if (wkb == null)
      {
        string text = Convert.ToString(s, CultureInfo.InvariantCulture);
        bool collection = text.StartsWith(GeometryCodec.GeometryCollectionTypeName + "(", StringComparison.Ordinal);
        int index = collection ? GeometryCodec.GeometryCollectionTypeName.Length + 1 : 0;
        IGeometryObject geometry = GeometryCodec.ParseWktGeometry(text, ref index);
        if (geometry == null)
          return false;
        wkb = geometry.ToBinary();
        int count = 1;
        while (collection && index + 1 < text.Length && text[index + 1] == ',')
        {
          index += 2;
          while (index < text.Length && char.IsWhiteSpace(text[index]))
            index++;
          geometry = GeometryCodec.ParseWktGeometry(text, ref index);
          if (geometry == null)
            return false;
          wkb = wkb.Concat(geometry.ToBinary()).ToArray();
          count++;
        }
        if (collection)
          wkb = new byte[] { 1 }.Concat(BitConverter.GetBytes((int)GeometryType.GeometryCollection)).Concat(BitConverter.GetBytes(count)).Concat(wkb).ToArray();
      }

      t = new byte[4].Concat(wkb).ToArray();
      return true;
    }
  }
}
