using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Devart.SytaTor.Integration.Interfaces;
using Devart.SytaTor.Integration.Interop.UI.VSIntegration.Editors;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class QueryResultGridContainer : IDocumentViewControl, IDisposable, IQueryResultGridContainer,  IFocusable, ICommandTarget, ICommandHandlerRegistrator
    {
        private IQueryResultGrid[] addedBuff;
        private readonly CommandTargetHelper commandTarget;
        private readonly List<IQueryResultGridPlugin> plugins;
        private readonly DisplaySqlResultsControlAdapter displaySqlResultsControl;
        private Type gridControlType;
        private readonly IList<IQueryResultGrid> grids = new List<IQueryResultGrid>();
        public IDocumentView DocumentView { get; }

        public QueryResultGridContainer(IDocumentView documentView, DisplaySqlResultsControlAdapter displaySqlResultsControl)
        {
            DocumentView = documentView;
            this.displaySqlResultsControl = displaySqlResultsControl;
            var host = this.displaySqlResultsControl.FirstGridPanel;
            host.ControlAdded += FirstGridPanel_ControlAdded;
            host.ControlRemoved += FirstGridPanel_ControlRemoved;
            if (host.Controls.Count > 0)
            {
                host.Controls[0].ControlAdded += GridsHost_ControlAdded;
            }
            commandTarget = new CommandTargetHelper();
            var container = ServiceManager.GetContainer(Constants.SqlProviderId);
            if (container.IsRegistered<IQueryResultGridPluginManager>())
            {
                plugins = new List<IQueryResultGridPlugin>();
                foreach (var item in container.Resolve<IQueryResultGridPluginManager>().GetPlugins())
                {
                    item.Initialize(this);
                    plugins.Add(item);
                }
            }
        }

        public void Dispose()
        {
            var host = displaySqlResultsControl.FirstGridPanel;
            host.ControlAdded -= FirstGridPanel_ControlAdded;
            host.ControlRemoved -= FirstGridPanel_ControlRemoved;
            if (host.Controls.Count > 0)
            {
                host.Controls[0].ControlAdded -= GridsHost_ControlAdded;
            }
            if (plugins != null)
            {
                foreach (var item in plugins)
                {
                    item.TryDispose();
                }
            }
            ClearGrids();
        }

        public bool HasDataToSerialize => false;
        public bool IsFocused => FocusedGrid != null;
        public bool Modified { get; set; }
        public event EventHandler ModifiedChanged
        {
            add
            { }
            remove
            { }
        }

        public IEnumerable<IQueryResultGrid> Grids => grids;

        public event EventHandler<GridsCollectionChangedEventArgs> GridsAdded;

        public event EventHandler<GridsCollectionChangedEventArgs> GridsRemoved;

        public IQueryResultGrid FocusedGrid => grids.FirstOrDefault(g => ((QueryResultGrid) g).IsFocused);

        public void LoadFromXml(XmlReader reader) { }

        public void SaveToXml(XmlWriter writer, bool saveCopy = false) { }

        public void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
        {
            commandTarget.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
        }

        public void RegisterCommandHandler(string commandName, string commandGroup, ICommandHandler handler)
        {
            commandTarget.RegisterCommandHandler(commandName, commandGroup, handler);
        }

        public void UnregisterCommandHandlers(string commandName, string commandGroup)
        {
            commandTarget.UnregisterCommandHandlers(commandName, commandGroup);
        }

        public CommandStatus UpdateCommand(ICommand command, object instance)
        {
            return commandTarget.UpdateCommand(command, instance);
        }

        public CommandStatus InvokeCommand(ICommand command, object instance)
        {
            return commandTarget.InvokeCommand(command, instance);
        }

        private void ClearGrids()
        {
            GridsRemoved?.Invoke(this, new GridsCollectionChangedEventArgs(grids));
            foreach (var item in grids)
            {
                item.Dispose();
            }
            grids.Clear();
        }

        private void FirstGridPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.ControlAdded += GridsHost_ControlAdded;
        }

        private void FirstGridPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            e.Control.ControlAdded -= GridsHost_ControlAdded;
            ClearGrids();
        }

        private void GridsHost_ControlAdded(object sender, ControlEventArgs e)
        {
            var controlType = e.Control.GetType();
            Control gridControl = null;
            if (controlType == gridControlType)
            {
                gridControl = e.Control;
            }
            else if (e.Control.GetType().Name.Contains("Grid"))
            {
                gridControlType = controlType;
                gridControl = e.Control;
            }
            if (gridControl != null)
            {
                gridControl.BeginInvoke(
                    (MethodInvoker) delegate ()
                    {
                        var grid = new QueryResultGrid(gridControl);
                        grids.Add(grid);
                        if (addedBuff == null)
                        {
                            addedBuff = new IQueryResultGrid[1];
                        }
                        addedBuff[0] = grid;
                        GridsAdded?.Invoke(this, new GridsCollectionChangedEventArgs(addedBuff));
                    });
            }
        }
    }
}
