using System;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare
{
  public interface IDataSourceExportForm : IDisposable
  {
    bool CloseAfterCreate { get; set; }

    string DestinationPath { get; }

    void InitFromDb(IDataConnection dataConnection, string dbName, StorageTypes defaultDestination);

    DialogResult ShowDialog();
  }
}
