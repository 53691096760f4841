/*
 * Builds a comparison view model for a recent-file entry by reading a project XML file from disk,
 * and supplies images, tooltips and labels keyed by image kind. CreateViewModel first fills fixed
 * source fields, with a Snapshot source and a Connection target. It then scans the XML for one
 * named element and hands that element's subtree to ReadComparison. ReadComparison collects
 * connection text, a provider name, a target category Guid and a target database, then resolves
 * the provider through GetDatabaseProvider and derives the server through ReadTargetServer. A
 * missing file, or a missing provider or connection text, yields null; malformed XML leaves a
 * partly filled model.
 */
using System;
using System.Data.Common;
//imports
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using System.Windows;

//end imports
namespace ProjectFiles
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; the start page creates one
    /// and passes it to the recent-files view model.
    /// </summary>
    internal sealed class ProjectFileProvider
        : global::Imaging2.IImageProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrameworkElement GetImage(global::z.ImageKey kind, bool flag)
        {
            // Only the Connection kind gets image 1006; every other kind, including Snapshot,
            // falls through to image 2600, both drawn at 32 by 32 in the tab-text skin colour.
            if (kind == global::z.ImageKey.Connection)
            {
                return XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(1006, global::Devart.Shell.SkinColors.TabText), 32, 32);
            }
            return XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(2600, global::Devart.Shell.SkinColors.TabText), 32, 32);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTooltip(global::z.ImageKey kind)
        {
            // Only Connection has a tooltip; any other kind, such as the Snapshot source set in
            // CreateViewModel, gets an empty string, which leaves SourceServerTitle blank.
            if (kind == global::z.ImageKey.Connection)
            {
                return global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13182);
            }
            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLabel(global::z.ImageKey kind)
        {
            // Mirrors GetTooltip: only Connection gets a label, so SourceDatabaseTitle ends up
            // empty while TargetDatabaseTitle gets this text.
            if (kind == global::z.ImageKey.Connection)
            {
                return global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13200);
            }
            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewModelBase CreateViewModel(string fileName)
        {
            // A recent entry whose file no longer exists produces null before any image or reader
            // work is done.
            if (!File.Exists(fileName))
            {
                return null;
            }
            global::Snapshots.CompareItemViewModel projectViewModel = new global::Snapshots.CompareItemViewModel();
            projectViewModel.SetHeaderText(fileName);
            projectViewModel.Title = Path.GetFileName(fileName);
            projectViewModel.Path = Path.GetDirectoryName(fileName);
            projectViewModel.ArrowImage = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(837, global::Devart.Shell.SkinColors.TabText), 32, 32);
            // The source kind must be set before the next three lines, which read it back through
            // GetSourceType; with Snapshot they get image 2600 and two empty strings.
            projectViewModel.SetSourceType(global::z.ImageKey.Snapshot);
            projectViewModel.SourceServer = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13222);
            projectViewModel.SourceDatabase = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13240);
            projectViewModel.SourceImage = GetImage(projectViewModel.GetSourceType(), true);
            projectViewModel.SourceServerTitle = GetTooltip(projectViewModel.GetSourceType());
            projectViewModel.SourceDatabaseTitle = GetLabel(projectViewModel.GetSourceType());
            // Target kind is fixed to Connection; TargetServer and TargetDatabase are filled later
            // from the file and stay unset if it lacks them.
            projectViewModel.TargetType = global::z.ImageKey.Connection;
            projectViewModel.TargetImage = GetImage(projectViewModel.TargetType, true);
            projectViewModel.TargetServerTitle = GetTooltip(projectViewModel.TargetType);
            projectViewModel.TargetDatabaseTitle = GetLabel(projectViewModel.TargetType);
            XmlReader xmlReader = null;
            XmlTextReader xmlTextReader = null;
            try
            {
                xmlTextReader = new XmlTextReader(new StreamReader(fileName));
                // Clearing the resolver stops the reader from fetching external DTDs or entities
                // the file refers to; dropping whitespace keeps whitespace-only nodes out of the
                // Read loop.
                xmlTextReader.XmlResolver = null;
                xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
                xmlTextReader.MoveToContent();
                while (xmlTextReader.Read())
                {
                    // Only the first element with this name is processed, because the loop breaks
                    // after ReadComparison returns; the subtree reader confines ReadComparison to
                    // that element's content.
                    if (xmlTextReader.Name == global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13272))
                    {
                        xmlReader = xmlTextReader.ReadSubtree();
                        try
                        {
                            ReadComparison(xmlReader, projectViewModel);
                            break;
                        }
                        catch (InvalidOperationException)
                        {
                            // ReadComparison throws this when the provider or connection text is
                            // missing, turning the whole entry into null; the finally block still
                            // closes both readers.
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed XML, or an InvalidOperationException raised outside ReadComparison, is
                // swallowed and the partly filled model is returned; anything else, such as a
                // FormatException from a bad Guid, propagates after the readers are closed.
                if (!(ex is XmlException) && !(ex is InvalidOperationException))
                {
                    throw;
                }
            }
            finally
            {
                // The subtree reader is closed before its parent; both closes run on every path,
                // including the early null return.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
            }
            return projectViewModel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadComparison(XmlReader reader, global::Snapshots.CompareItemViewModel projectViewModel)
        {
            // Each field keeps the last value seen, so a repeated element overwrites the earlier
            // one; provider and connection text are checked only after the whole subtree is read,
            // so their elements may appear in either order.
            string text = string.Empty;
            IDatabaseProvider databaseProvider = null;
            while (reader.Read())
            {
                if (reader.Name == global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13292))
                {
                    text = reader.ReadString();
                }
                else
                {
                    if (reader.Name == global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13328))
                    {
                        databaseProvider = GetDatabaseProvider(reader);
                    }
                    else
                    {
                        if (reader.Name == global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13348))
                        {
                            // Malformed Guid text throws FormatException, which neither this
                            // method nor CreateViewModel catches.
                            projectViewModel.SetTargetCategoryId(new Guid(reader.ReadString()));
                        }
                        else
                        {
                            if (reader.Name == global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13372))
                            {
                                projectViewModel.TargetDatabase = reader.ReadString();
                            }
                        }
                    }
                }
            }
            // Both a provider and non-empty connection text are required; the exception tells
            // CreateViewModel to return null. Example: an unknown provider name makes
            // GetDatabaseProvider return null, and the entry fails here.
            if (databaseProvider == null || string.IsNullOrEmpty(text))
            {
                throw new InvalidOperationException();
            }
            ReadTargetServer(text, projectViewModel, databaseProvider);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IDatabaseProvider GetDatabaseProvider(XmlReader reader)
        {
            // The element's text is the provider key; a lookup that throws MessageException yields
            // null, leaving the failure to the check in ReadComparison.
            string text = reader.ReadString();
            try
            {
                return ServiceManager.GetService<IDatabaseProviderService>()[text];
            }
            catch (MessageException)
            {
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadTargetServer(string connectionString, global::Snapshots.CompareItemViewModel projectViewModel, IDatabaseProvider databaseProvider)
        {
            // The builder comes from the provider's own factory, so key names and parsing follow
            // that provider; the factory call and cast sit outside the try, so their exceptions
            // are not handled here.
            DbConnectionStringBuilder dbConnectionStringBuilder = (DbConnectionStringBuilder)((IFactory)databaseProvider).CreateObject(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13292));
            try
            {
                dbConnectionStringBuilder.ConnectionString = connectionString;
                object serverValue;
                // Server keys are tried in order and the first hit wins; if none of the three
                // exists, serverValue stays null and Convert.ToString turns it into an empty
                // string.
                if (!dbConnectionStringBuilder.TryGetValue(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13400), out serverValue) && !dbConnectionStringBuilder.TryGetValue(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13426), out serverValue))
                {
                    dbConnectionStringBuilder.TryGetValue(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13442), out serverValue);
                }
                object directValue;
                string text = Convert.ToString(serverValue);
                // When the fourth key is present, its value is formatted and appended; with server
                // value A and that key holding B, TargetServer becomes A followed by the formatted
                // B.
                if (dbConnectionStringBuilder.TryGetValue(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13454), out directValue))
                {
                    text += string.Format(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(13466), directValue);
                }
                projectViewModel.TargetServer = text;
            }
            catch (ArgumentException argumentException)
            {
                Tracer.WriteException(argumentException);
            }
            catch (NotSupportedException notSupportedException)
            {
                Tracer.WriteException(notSupportedException);
            }
        }
    }
}
