using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Devart.LicensingService;
using Devart.Shell;
using Devart.Shell.Common;

namespace LicenseModels
{
	internal class LicenseInfoViewModel : ViewModelBase
	{
		private readonly IProductInfo product;

		private readonly g.ActivationManager manager;

		private ActivationRequest request;

		private string activationRequest;

		private string fileName;

		private readonly System.Windows.Input.ICommand copyToClipboardCommand;

		private readonly System.Windows.Input.ICommand saveToFileCommand;

		private readonly System.Windows.Input.ICommand loadFromFileCommand;

		public LicenseInfoViewModel(IProductInfo product, g.ActivationManager manager)
		{
			this.product = product;
			this.manager = manager;
			copyToClipboardCommand = new RelayCommand(CopyToClipboard);
			saveToFileCommand = new RelayCommand(SaveToFile);
			loadFromFileCommand = new RelayCommand(LoadFromFile);
		}

		public string ActivationRequest
		{
			get { return activationRequest; }
			set
			{
				if (activationRequest != value)
				{
					activationRequest = value;
					OnPropertyChanged("ActivationRequest");
				}
			}
		}

		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				OnPropertyChanged("FileName");
			}
		}

		public ActivationRequest sX96SfVuXd()
		{
			return request;
		}

		public void Gq06zMJ8hL(ActivationRequest value)
		{
			request = value;
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				new DataContractSerializer(typeof(ActivationRequest)).WriteObject(writer, value);
			}
			ActivationRequest = text.ToString();
		}

		public System.Windows.Input.ICommand GetCopyToClipboardCommand()
		{
			return copyToClipboardCommand;
		}

		public System.Windows.Input.ICommand GetSaveToFileCommand()
		{
			return saveToFileCommand;
		}

		public System.Windows.Input.ICommand GetLoadFromFileCommand()
		{
			return loadFromFileCommand;
		}

		private void CopyToClipboard()
		{
			Clipboard.SetText(ActivationRequest ?? string.Empty);
		}

		private void SaveToFile()
		{
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Activation request (*.xml)|*.xml|All files (*.*)|*.*", FileName = "ActivationRequest.xml" })
			{
				if (dialog.ShowDialog(ServiceManager.Windows?.DialogOwner) == DialogResult.OK)
				{
					File.WriteAllText(dialog.FileName, ActivationRequest ?? string.Empty);
				}
			}
		}

		private void LoadFromFile()
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "License files (*.lic)|*.lic|All files (*.*)|*.*" })
			{
				if (dialog.ShowDialog(ServiceManager.Windows?.DialogOwner) == DialogResult.OK)
				{
					FileName = dialog.FileName;
				}
			}
		}
	}
}
