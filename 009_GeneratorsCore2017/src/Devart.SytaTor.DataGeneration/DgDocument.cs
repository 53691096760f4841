using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Serialization;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
  public class DgDocument : IDocument, IServiceProvider
  {
    private DgDocumentView view;

    public DgDocument(IIocContainer container, string moniker, Guid provider, IDocumentData data)
    {
      Container = container;
      Moniker = moniker;
      Provider = provider;
      Data = data;
      Settings = new DgSettings();
      Tables = new List<DgTable>();
      if (File.Exists(moniker))
        Load(moniker);
    }

    public IIocContainer Container { get; private set; }

    public string Moniker { get; private set; }

    public string Name
    {
      get { return Path.GetFileName(Moniker); }
    }

    public IDocumentData Data { get; private set; }

    public Guid Provider { get; private set; }

    public string ConnectionString { get; set; }

    public DgSettings Settings { get; private set; }

    public List<DgTable> Tables { get; private set; }

    public bool Modified { get; set; }

    public IDgRegistrator Registrator
    {
      get { return Container != null && Container.IsRegistered<IDgRegistrator>() ? Container.Resolve<IDgRegistrator>() : null; }
    }

    public void Load(string fileName)
    {
      XDocument xml = XDocument.Load(fileName);
      if (Container != null && Container.IsRegistered<IDgDocumentConverter>())
      {
        IDgDocumentConverter converter = Container.Resolve<IDgDocumentConverter>(Registrator);
        if (converter.NeedConvert(xml.Root.Attribute("Version")))
          converter.Convert(xml);
      }
      DocSerializeModel.Load(xml, this);
    }

    public void Save(string fileName)
    {
      DocSerializeModel.Save(this).Save(fileName);
      Moniker = fileName;
      Modified = false;
    }

    public void AddTable(DgTable table)
    {
      IDgRegistrator registrator = Registrator;
      if (registrator != null)
      {
        foreach (DgColumn column in table.DataGenerationColumns)
        {
          column.GeneratorInfo = registrator.GetGeneratorInfo(column);
          if (column.GeneratorInfo != null)
            column.Options = registrator.CreateOptions(column.GeneratorInfo, column, Settings);
        }
      }
      Tables.Add(table);
    }

    // Gives each table its live database object (population reads its foreign keys there); returns the first table the database doesn't hold.
    public DgTable ReadDbObjects()
    {
      IList<DbTable> tables = Container.Resolve<IDbObjectCache>().GetManager(Settings.ConnectionSupport).GetTables(Settings.DatabaseName);
      foreach (DgTable table in Tables)
      {
        table.DbObject = tables.FirstOrDefault(t => string.Equals(t.Name, table.Name, StringComparison.OrdinalIgnoreCase));
        if (table.DbObject == null)
          return table;
      }
      return null;
    }

    public object GetService(Type serviceType)
    {
      if (serviceType != typeof(Control))
        return null;
      return view ?? (view = new DgDocumentView(this));
    }
  }
}
