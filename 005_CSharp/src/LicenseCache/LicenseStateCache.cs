/*
 * Caches the state of a license loaded through LicenseManager so that later queries can be
 * answered from fields. LoadLicense hands the license text to the manager and checks right away
 * whether it is expired. If it is not expired, the validity, hardware id, count, expiry, days
 * remaining and a copy of the properties are stored in fields, and each getter returns those
 * stored values. If it is expired, nothing is stored and every getter reads the manager's current
 * value instead. Before the first LoadLicense, the getters return false, 0, an empty id and an
 * empty list.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using HardwareInfo;
using LicenseProvider;

namespace LicenseCache
{
	internal class LicenseStateCache
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseStateCache()
		{
			// These starting values mean that getters called before any load return an empty
			// string and an empty list, not null.
			this.hardwareId = string.Empty;
			this.properties = new SortedList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool GetIsValid()
		{
			// The same expiredOnLoad test in each getter chooses between a live read from
			// LicenseManager and the value stored by the last LoadLicense.
			bool flag = this.expiredOnLoad;
			bool result;
			if (flag)
			{
				result = LicenseManager.GetIsValid();
			}
			else
			{
				result = this.isValid;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetCount()
		{
			bool flag = this.expiredOnLoad;
			int result;
			if (flag)
			{
				result = LicenseManager.GetCount();
			}
			else
			{
				result = this.count;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool GetIsExpired()
		{
			bool flag = this.expiredOnLoad;
			bool result;
			if (flag)
			{
				result = LicenseManager.GetIsExpired();
			}
			else
			{
				result = this.isExpired;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetDaysRemaining()
		{
			bool flag = this.expiredOnLoad;
			int result;
			if (flag)
			{
				result = LicenseManager.GetDaysRemaining();
			}
			else
			{
				result = this.daysRemaining;
			}
			return result;
		}

		internal string License_HardwareID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = this.expiredOnLoad;
				string result;
				if (flag)
				{
					result = LicenseManager.License_HardwareID;
				}
				else
				{
					result = this.hardwareId;
				}
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal SortedList GetProperties()
		{
			bool flag = this.expiredOnLoad;
			SortedList result;
			if (flag)
			{
				result = LicenseManager.GetProperties();
			}
			else
			{
				result = this.properties;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadLicense(string license)
		{
			LicenseManager.Load(license);
			// This flag is set on every load and decides, until the next load, where all the
			// getters read from.
			this.expiredOnLoad = LicenseManager.GetIsExpired();
			bool flag = !this.expiredOnLoad;
			if (flag)
			{
				this.isValid = LicenseManager.GetIsValid();
				this.hardwareId = LicenseManager.License_HardwareID;
				this.count = LicenseManager.GetCount();
				this.isExpired = LicenseManager.GetIsExpired();
				this.daysRemaining = LicenseManager.GetDaysRemaining();
				// The SortedList(IDictionary) constructor copies the entries, so later changes to
				// the manager's list do not show up in the cached list.
				this.properties = new SortedList(LicenseManager.GetProperties());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal string GetActivationCode()
		{
			// The machine id is set on the manager first, and only then is the code requested from
			// it.
			LicenseManager.SetMachineId(MachineInfo.GetInstance().GetMachineId());
			return LicenseManager.GetActivationCode();
		}

		private bool isValid;

		private int count;

		private bool isExpired;

		private int daysRemaining;

		private SortedList properties;

		private string hardwareId;

		/// <summary>
		/// This stays false until the first LoadLicense, so an instance that has never been loaded
		/// uses its own default fields.
		/// </summary>
		private bool expiredOnLoad;
	}
}
