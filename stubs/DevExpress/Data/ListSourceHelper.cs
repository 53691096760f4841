// Part of the DevExpress.Data stand-ins (DevExpress is not served): the list and item properties behind a data source, as grids and tree lists bind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace DevExpress.Data
{
  internal static class ListSourceHelper
  {
    public static IList GetList(object dataSource, string dataMember)
    {
      if (dataSource == null)
        return null;
      var dataSet = dataSource as DataSet;
      if (dataSet != null)
        return !string.IsNullOrEmpty(dataMember) && dataSet.Tables.Contains(dataMember) ? dataSet.Tables[dataMember].DefaultView : dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
      var listSource = dataSource as IListSource;
      if (listSource != null)
        return listSource.GetList();
      var list = dataSource as IList;
      if (list != null)
        return list;
      var enumerable = dataSource as IEnumerable;
      return enumerable != null && !(dataSource is string) ? enumerable.Cast<object>().ToList() : new List<object> { dataSource };
    }

    public static PropertyDescriptorCollection GetItemProperties(IList list)
    {
      if (list == null)
        return null;
      var typed = list as ITypedList;
      if (typed != null)
        return typed.GetItemProperties(null);
      Type itemType = list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
        .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>))
        .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
      if (itemType != null && itemType != typeof(object))
        return TypeDescriptor.GetProperties(itemType);
      return list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : new PropertyDescriptorCollection(new PropertyDescriptor[0]);
    }
  }
}
