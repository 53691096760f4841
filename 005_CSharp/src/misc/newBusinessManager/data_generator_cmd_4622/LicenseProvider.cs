/*
 * Collects machine identifiers from WMI queries and the native adapter-info call, caching each in
 * static fields so the slow queries run at most once per process. Encryptor turns license fields
 * into key/value text, encrypts it with a CBC symmetric cipher and Base64, and DecryptPayload
 * reverses that. LicenseKeyReader splits a signed blob into signature and data and checks it
 * against an RSA key. ReadDiskKey must run before IsKeyRegistered can report any key, because
 * ReadDiskKey is what fills registeredKeys.
 */
using System;
using System.ComponentModel;
using System.Management;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{

	internal partial class LicenseValidator : LicenseProvider
	{
		# region Variables and constructors
		private uint formatVersion = 1;

		public LicenseValidator()
		{
		}
		# endregion

		# region Hardware values

		/// <summary>
		/// Builds one identifier by joining four property values read from a single WMI instance
		/// collection, then returns the cached result on later calls.
		/// </summary>
		private static string ReadHardwareId() {
		  if (!hardwareIdLoaded)
			{
				try
				{
					// The loaded flag is set before the query, so a failure caches the empty
					// string and the query is never retried.
					hardwareIdLoaded = true;
					ManagementObjectCollection managementObjectCollection0 = GetWmiInstances(Support.CryptoHelpers.azs(2458));
					cachedHardwareId = GetWmiValue(managementObjectCollection0, Support.CryptoHelpers.azs(1996)) + GetWmiValue(managementObjectCollection0, Support.CryptoHelpers.azs(2482)) + GetWmiValue(managementObjectCollection0, Support.CryptoHelpers.azs(2520)) + GetWmiValue(managementObjectCollection0, Support.CryptoHelpers.azs(2546));
				}
				catch
				{
					// Any WMI exception leaves the identifier empty rather than propagating.
					cachedHardwareId = "";
				}
			}
			return cachedHardwareId;
		}

		private static string ReadBoardSerial()
		{
			if (!boardSerialLoaded)
			{
				try
				{
					// Marked loaded before querying, so an exception yields a permanently cached
					// empty string.
					boardSerialLoaded = true;
					cachedBoardSerial = GetWmiProperty(Support.CryptoHelpers.azs(2564), Support.CryptoHelpers.azs(2024));
				}
				catch
				{
					cachedBoardSerial = "";
				}
			}
			return cachedBoardSerial;
		}

		/// <summary>
		/// Two-pass lookup. The first query collects an ID property from instances whose
		/// status-like property avoids two excluded values. The second query finds the instance
		/// whose matching property equals one of those IDs and returns its trimmed value.
		/// Candidates are tried in first-query order, and the first usable value wins.
		/// </summary>
		private static string ReadMacKey()
		{
			if (macKeyLoaded)
			{
				return cachedMacKey;
			}
			// The value is cached as empty before searching, so a failed or fruitless search is
			// remembered and later calls return "" without querying again.
			macKeyLoaded = true;
			cachedMacKey = "";
			try
			{
				ArrayList arrayList = new ArrayList();
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(Support.CryptoHelpers.azs(2610));
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					// Keeps an instance only if the ID property is present and the second property
					// is present and equal to neither excluded value.
					if (managementObject[Support.CryptoHelpers.azs(2672)] != null && managementObject[Support.CryptoHelpers.azs(2692)] != null && managementObject[Support.CryptoHelpers.azs(2692)].ToString() != Support.CryptoHelpers.azs(2722) && managementObject[Support.CryptoHelpers.azs(2692)].ToString() != Support.CryptoHelpers.azs(2732))
					{
						arrayList.Add(managementObject[Support.CryptoHelpers.azs(2672)].ToString());
					}
				}
				// Fetched once and re-enumerated for every candidate ID, so the inner loop is a
				// nested scan costing candidates times instances.
				managementObjectSearcher = new ManagementObjectSearcher(Support.CryptoHelpers.azs(2744));
				ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();
				foreach (object object0 in arrayList)
				{
					string s = (string)object0;
					foreach (ManagementObject managementObject2 in managementObjectCollection)
					{
						if (managementObject2[Support.CryptoHelpers.azs(2814)] != null)
						{
							string deviceId = managementObject2[Support.CryptoHelpers.azs(2814)].ToString();
							if (deviceId == s && managementObject2[Support.CryptoHelpers.azs(2024)] != null)
							{
								object object2 = managementObject2[Support.CryptoHelpers.azs(2024)];
								// An empty value, or one whose first character is control code 31,
								// is treated as unusable for this candidate.
								if (object2 == null || object2.ToString() == string.Empty || object2.ToString()[0] == Convert.ToChar(31))
								{
									// Exits only the inner loop, so the search moves on to the
									// next candidate ID rather than giving up.
									break;
								}
								cachedMacKey = object2.ToString().Trim();
								return cachedMacKey;
							}
						}
					}
				}
			}
			catch
			{
				cachedMacKey = "";
			}
			// Reached when nothing usable was found. The cache already holds "" here, so first and
			// later calls agree.
			return "";
		}

		/// <summary>
		/// Returns true only for keys that ReadDiskKey added to registeredKeys, so it reports false
		/// for everything until ReadDiskKey has run.
		/// </summary>
		internal static bool IsKeyRegistered(string s)
		{
		    if (registeredKeys.Contains(s))
		    {
		        return true;
		    }
		    
			return false;
		}

		/// <summary>
		/// Same two-pass WMI lookup as ReadMacKey, with two side effects. Every matched value is
		/// reduced to a short key and added to registeredKeys. The returned value is the first
		/// match that was not flagged as excluded.
		/// </summary>
		private static string ReadDiskKey()
		{
			if (diskSerialLoaded)
			{
				return cachedDiskSerial;
			}
			diskSerialLoaded = true;
			cachedDiskSerial = "";
			// Set once an acceptable value is chosen. Later matches still add keys to
			// registeredKeys but cannot replace the chosen value.
			bool flag = false;
			try
			{

				ArrayList arrayList = new ArrayList();
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(Support.CryptoHelpers.azs(2610));
				Hashtable hashtable = new Hashtable();
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{

					// The instance filter is the same as in ReadMacKey, so both methods consider
					// the same candidate IDs.
					if (managementObject[Support.CryptoHelpers.azs(2672)] != null && managementObject[Support.CryptoHelpers.azs(2692)] != null && managementObject[Support.CryptoHelpers.azs(2692)].ToString() != Support.CryptoHelpers.azs(2722) && managementObject[Support.CryptoHelpers.azs(2692)].ToString() != Support.CryptoHelpers.azs(2732))
					{
						bool flag2 = true;
						// flag2 starts true and is cleared when the description equals one value
						// or contains either of two substrings. Cleared instances still contribute
						// keys but cannot supply the result.
						if (managementObject[Support.CryptoHelpers.azs(2824)] != null && managementObject[Support.CryptoHelpers.azs(2824)].ToString() == Support.CryptoHelpers.azs(2846))
						{

							flag2 = false;
						}
						if (flag2 && managementObject[Support.CryptoHelpers.azs(2824)] != null)
						{

							// The description is upper-cased so the two substring tests ignore
							// case.
							string description = managementObject[Support.CryptoHelpers.azs(2824)].ToString().ToUpper();
							if (description.IndexOf(Support.CryptoHelpers.azs(2880)) >= 0 || description.IndexOf(Support.CryptoHelpers.azs(2904)) >= 0)
							{

								flag2 = false;
							}
						}
						// Every filtered ID becomes a candidate, even one with no stored value.
						// Such IDs simply find no dictionary entry in the second pass.
						arrayList.Add(managementObject[Support.CryptoHelpers.azs(2672)].ToString());
						if (managementObject[Support.CryptoHelpers.azs(2024)] != null && managementObject[Support.CryptoHelpers.azs(2024)].ToString().Trim().Length > 0)
						{

							// Dictionary assignment means a repeated ID keeps the last value seen.
							dictionary[managementObject[Support.CryptoHelpers.azs(2672)].ToString()] = managementObject[Support.CryptoHelpers.azs(2024)].ToString().Trim();
							if (!flag2)
							{

								// The hashtable serves only as a set of excluded IDs, with each
								// key mapped to itself.
								hashtable.Add(managementObject[Support.CryptoHelpers.azs(2672)].ToString(), managementObject[Support.CryptoHelpers.azs(2672)].ToString());
							}
						}
					}
				}
				// Matching against this second collection decides which candidates are actually
				// used, and in what order.
				managementObjectSearcher = new ManagementObjectSearcher(Support.CryptoHelpers.azs(2744));
				ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();
				foreach (object object0 in arrayList)
				{
					string s = (string)object0;
					foreach (ManagementObject managementObject2 in managementObjectCollection)
					{
						if (managementObject2[Support.CryptoHelpers.azs(2814)] != null)
						{
							string deviceId = managementObject2[Support.CryptoHelpers.azs(2814)].ToString();
							if (deviceId == s)
							{
								if (dictionary.ContainsKey(deviceId))
								{
 									// Hashes the UTF-16 bytes of the value. Bytes 3 and 11 of the
 									// output are formatted and joined into a key, so azq must
 									// return at least 12 bytes.
 									byte[] byte0 = Support.CryptoHelpers.azq(Encoding.Unicode.GetBytes(dictionary[deviceId]));

									string b = byte0[3].ToString(Support.CryptoHelpers.azs(1578));
									b += byte0[11].ToString(Support.CryptoHelpers.azs(1578));
									registeredKeys.Add(b, b);
									// The first non-excluded match becomes the result. Earlier
									// excluded matches were skipped here but already registered
									// their keys.
									if (!flag && !hashtable.ContainsKey(deviceId))
									{
										flag = true;
										cachedDiskSerial = dictionary[deviceId];
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}

		    // When no acceptable value was found, "" is returned, matching the cached value that
		    // later calls will return.
		    if (flag)
			{
				return cachedDiskSerial;
			}
			return "";
		}

		/// <summary>
		/// Takes a string property from the first class instance that passes the checks and keeps
		/// only the part after its last backslash.
		/// </summary>
		private static string ReadVolumeName()
		{
			if (!volumeNameLoaded)
			{
				volumeNameLoaded = true;
				try
				{
					string text = string.Empty;
					ManagementClass managementClass = new ManagementClass(Support.CryptoHelpers.azs(2926));
					ManagementObjectCollection instances = managementClass.GetInstances();
					foreach (ManagementObject managementObject in instances)
					{
						
						try
						{
							// The text == string.Empty guard ensures only a rejected candidate
							// lets the loop try the next instance. The inner try means an
							// exception on one instance skips just that instance.
							if (text == string.Empty && managementObject.Properties[Support.CryptoHelpers.azs(2960)] != null && managementObject.Properties[Support.CryptoHelpers.azs(2960)].Value != null)
							{
								text = managementObject.Properties[Support.CryptoHelpers.azs(2960)].Value.ToString();
								
								// A value containing the marker substring is rejected.
								if (text.Length > 0 && text.IndexOf(Support.CryptoHelpers.azs(2986)) >= 0)
								{
									
									text = "";
								}
								// The same two excluded values used by the ReadMacKey and
								// ReadDiskKey filters also reject the instance here.
								if (managementObject.Properties[Support.CryptoHelpers.azs(2692)] != null && managementObject.Properties[Support.CryptoHelpers.azs(2692)].Value != null)
								{
									if (managementObject.Properties[Support.CryptoHelpers.azs(2692)].Value.ToString() == Support.CryptoHelpers.azs(2722))
									{
										text = "";
									}
									if (managementObject.Properties[Support.CryptoHelpers.azs(2692)].Value.ToString() == Support.CryptoHelpers.azs(2732))
									{
										text = "";
									}
								}
								if (text.Length == 0)
								{
									text = string.Empty;
								}
								else
								{
									// The first accepted value ends the scan.
									break;
								}
							}
						}
						catch
						{
						}
					}
					if (text == string.Empty)
					{
						text = "";
					}
					cachedVolumeName = text;
					if (cachedVolumeName.Length > 0)
					{
						// Keeps the final backslash-separated segment. For "A\B\C" the result is
						// "C", a value with no backslash is kept whole, and a trailing backslash
						// leaves "".
						string[] array = cachedVolumeName.Split('\\');
						cachedVolumeName = array[array.Length - 1];
					}
			   }
				catch
				{
					cachedVolumeName = "";
				}
			}
			return cachedVolumeName;
		}
		
		/// <summary>
		/// Calls the native adapter-info function into an unmanaged buffer sized for one structure
		/// and reads only the first structure returned. The byte array is formatted into a string,
		/// and any failure gives an empty result. Unlike the WMI readers, the result is not cached.
		/// </summary>
		internal static string ReadMacAddress()
		{
			string HID = string.Empty;
			try
			{
				// The starting size is one structure. The call writes the size it needs back into
				// num, which the retry uses.
				long num = (long)Marshal.SizeOf(typeof(AdapterInfoStruct));
				IntPtr intPtr = Marshal.AllocHGlobal(new IntPtr(num));
				int num2 = LicenseValidator.GetAdaptersInfo(intPtr, ref num);
				if (num2 == 111) // means insufficient buffer, realloc hGlobal and try again
				{
					intPtr = Marshal.ReAllocHGlobal(intPtr, new IntPtr(num));
					num2 = LicenseValidator.GetAdaptersInfo(intPtr, ref num);
				}
				if (num2 == 0)
				{
					// Marshals only the head of the adapter list at the buffer's start.
					AdapterInfoStruct adapterInfo = (AdapterInfoStruct)Marshal.PtrToStructure(intPtr, typeof(AdapterInfoStruct));
					// pOYFA3WH1c gives how many bytes of yW3FN9awsR to format. Each byte is
					// appended using the format string from azs(1578).
					for (int i = 0; i < adapterInfo.pOYFA3WH1c; i++)
					{
						HID += adapterInfo.yW3FN9awsR[i].ToString(Support.CryptoHelpers.azs(1578));
					}

					Marshal.FreeHGlobal(intPtr);
				}
				else
				{
					Marshal.FreeHGlobal(intPtr);
				}
			}
			catch
			{
			}

			if (HID == string.Empty)
			{
				HID = "";
			}
			return HID;
		}

		/// <summary>
		/// Constant result with no checks, as are the five methods below, each returning the
		/// opposite constant of its pair.
		/// </summary>
		internal static bool IsNetworkAllowed()
		{
			return true;
		}

		internal static bool IsNetworkBlocked()
		{
			return false;
		}

		internal static bool IsSignedBuild()
		{
			return true;
		}

		internal static bool IsUnsignedBuild()
		{
			return false;
		}

		internal static bool IsDeviceBound()
		{
			return true;
		}

		internal static bool IsDeviceUnbound()
		{
			return false;
		}
		#endregion

		#region License
		/// <summary>
		/// Holds the key names used in license payloads and defaults. Each value is produced by azs
		/// once, when the class's statics initialise.
		/// </summary>
		internal class ConfigKeys
		{
			internal static string ConfigKey01 = Support.CryptoHelpers.azs(3004);
			internal static string ConfigKey02 = Support.CryptoHelpers.azs(3050);
			internal static string ConfigKey03 = Support.CryptoHelpers.azs(3066);
			internal static string ConfigKey04 = Support.CryptoHelpers.azs(3116);
			internal static string ConfigKey05 = Support.CryptoHelpers.azs(3156);
			internal static string ConfigKey06 = Support.CryptoHelpers.azs(3194);
			internal static string ConfigKey07 = Support.CryptoHelpers.azs(3226);
			internal static string ConfigKey08 = Support.CryptoHelpers.azs(3264);
			internal static string ConfigKey09 = Support.CryptoHelpers.azs(3306);
			internal static string ConfigKey10 = Support.CryptoHelpers.azs(3348);
			internal static string ConfigKey11 = Support.CryptoHelpers.azs(3386);
			internal static string ConfigKey12 = Support.CryptoHelpers.azs(3424);
			internal static string ConfigKey13 = Support.CryptoHelpers.azs(3470);
			internal static string DefaultEditionName = Support.CryptoHelpers.azs(3504);
			internal static string ConfigKey15 = Support.CryptoHelpers.azs(3566);
			internal static string ConfigKey16 = Support.CryptoHelpers.azs(3598);
			internal static string ConfigKey17 = Support.CryptoHelpers.azs(3624);
			internal static string ConfigKey18 = Support.CryptoHelpers.azs(3654);
			internal static string ConfigKey19 = Support.CryptoHelpers.azs(3678);
			internal static string ConfigKey20 = Support.CryptoHelpers.azs(3716);
			internal static string ConfigKey21 = Support.CryptoHelpers.azs(3748);
			internal static string ConfigKey22 = Support.CryptoHelpers.azs(3790);
			internal static string ConfigKey23 = Support.CryptoHelpers.azs(3826);
			internal static string ConfigKey24 = Support.CryptoHelpers.azs(3864);
			internal static string ConfigKey25 = Support.CryptoHelpers.azs(3898);
			internal static string ConfigKey26 = Support.CryptoHelpers.azs(3934);
			internal static string UserLimitKey = Support.CryptoHelpers.azs(3962);
			internal static string SeatLimitKey = Support.CryptoHelpers.azs(3968);
			internal static string VersionKey = Support.CryptoHelpers.azs(3974);
			internal static string GraceDaysKey = Support.CryptoHelpers.azs(3980);
			internal static string MachineHashKey = Support.CryptoHelpers.azs(3986);
			internal static string IssuedAtKey = Support.CryptoHelpers.azs(3992);
			internal static string CheckedAtKey = Support.CryptoHelpers.azs(3998);
			internal static string EditionKey = Support.CryptoHelpers.azs(4004);
			internal static string ExpiresAtKey = Support.CryptoHelpers.azs(4010);
			internal static string IsActiveKey = Support.CryptoHelpers.azs(4016);
			internal static string CustomerKey = Support.CryptoHelpers.azs(4022);
			internal static string NoteKey = Support.CryptoHelpers.azs(4028);
			internal static string ConfigKey27 = Support.CryptoHelpers.azs(4034);
			internal static string ConfigKey28 = Support.CryptoHelpers.azs(4042);
		}

		/// <summary>
		/// Holds one license's fields and converts them to and from an encrypted Base64 string.
		/// EncryptPayload writes every field, and DecryptPayload overwrites only the fields whose
		/// keys appear.
		/// </summary>
		internal class Encryptor
		{
			public Encryptor()
			{
				IssuedAt = DateTime.Now;
				CheckedAt = DateTime.Now;
				// A year-1700 expiry is the default when a decrypted payload carries no expiry
				// key.
				ExpiresAt = new DateTime(1700, 1, 1);
				Version = 1;
				Edition = "";
				IsActive = true;
				Customer = "";
				Note = "";
				payloadBuffer = "";
			}

			/// <summary>
			/// Base64-decodes s, decrypts it in CBC mode with key byte0 and IV byte1, and reads the
			/// result as UTF-16 key/value text. Base64 and decryption errors occur outside the try,
			/// so they throw to the caller instead of returning false.
			/// </summary>
			internal bool DecryptPayload(string s, byte[] byte0, byte[] byte1)
			{
				byte[] array = Convert.FromBase64String(s);
				SymmetricAlgorithm symmetricAlgorithm = Support.CryptoHelpers.azp();
				symmetricAlgorithm.Mode = CipherMode.CBC;
				ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(byte0, byte1);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
				cryptoStream.Write(array, 0, array.Length);
				cryptoStream.FlushFinalBlock();
				byte[] bytes = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				s = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
				try
				{
					string[] array2 = s.Split('|');
					// Pairs are read as key at even index and value at the next odd index. An odd
					// trailing element is ignored, and unknown keys are skipped.
					for (int i = 0; i < array2.Length / 2; i++)
					{
						if (array2[i * 2] == ConfigKeys.UserLimitKey)
						{
							UserLimit = ParseInt(array2[i * 2 + 1]);
						}
						else
						{
							if (array2[i * 2] == ConfigKeys.SeatLimitKey)
							{
								SeatLimit = ParseInt(array2[i * 2 + 1]);
							}
							else
							{
								if (array2[i * 2] == ConfigKeys.VersionKey)
								{
									Version = ParseInt(array2[i * 2 + 1]);
								}
								else
								{
									if (array2[i * 2] == ConfigKeys.GraceDaysKey)
									{
										GraceDays = ParseInt(array2[i * 2 + 1]);
									}
									else
									{
										if (array2[i * 2] == ConfigKeys.MachineHashKey)
										{
											MachineHash = ParseUlong(array2[i * 2 + 1]);
										}
										else
										{
											if (array2[i * 2] == ConfigKeys.IssuedAtKey)
											{
												IssuedAt = ParseDate(array2[i * 2 + 1]);
											}
											else
											{
												if (array2[i * 2] == ConfigKeys.CheckedAtKey)
												{
													CheckedAt = ParseDate(array2[i * 2 + 1]);
												}
												else
												{
													if (array2[i * 2] == ConfigKeys.ExpiresAtKey)
													{
														ExpiresAt = ParseDate(array2[i * 2 + 1]);
													}
													else
													{
														if (array2[i * 2] == ConfigKeys.IsActiveKey)
														{
															IsActive = ParseFlag(array2[i * 2 + 1]);
														}
														else
														{
															if (array2[i * 2] == ConfigKeys.EditionKey)
															{
																Edition = array2[i * 2 + 1];
															}
															else
															{
																if (array2[i * 2] == ConfigKeys.CustomerKey)
																{
																	Customer = array2[i * 2 + 1];
																}
																else
																{
																	if (array2[i * 2] == ConfigKeys.NoteKey)
																	{
																		Note = array2[i * 2 + 1];
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch
				{
					// A number or date that fails to parse returns false, but any fields assigned
					// earlier in the loop keep their new values.
					return false;
				}
				return true;
			}

			/// <summary>
			/// True only for the exact string that AppendValue writes for true. Every other value,
			/// including AppendValue's false text, gives false.
			/// </summary>
			internal bool ParseFlag(string s)
			{
				if (s == Support.CryptoHelpers.azs(296))
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Convert.ToInt32 throws on non-numeric text, which DecryptPayload's catch turns into
			/// a false result.
			/// </summary>
			internal int ParseInt(string s)
			{
				return Convert.ToInt32(s);
			}

			internal ulong ParseUlong(string s)
			{
				return Convert.ToUInt64(s);
			}

			/// <summary>
			/// Reads the fixed positions year 0-3, month 4-5 and day 6-7, plus hour 8-9 and minute
			/// 10-11 when the string is longer than eight characters. Shorter strings use the
			/// default hour and minute strings.
			/// </summary>
			internal DateTime ParseDate(string s)
			{
				// A string shorter than eight characters throws here.
				string s2 = s.Substring(0, 4);
				string s3 = s.Substring(4, 2);
				string s4 = s.Substring(6, 2);
				string s5 = Support.CryptoHelpers.azs(4048);
				string s6 = Support.CryptoHelpers.azs(296);

				// Any length above 8 reads hour and minute, so a 9- to 11-character string throws.
				if (s.Length > 8)
				{
					s5 = s.Substring(8, 2);
					s6 = s.Substring(10, 2);
				}
				// A value with the suffix is built as UTC and converted to local time. Without it,
				// the value is taken as local with an unspecified kind.
				bool flag = s.EndsWith(Support.CryptoHelpers.azs(4054));
				if (flag)
				{
					return new DateTime(Convert.ToInt32(s2), Convert.ToInt32(s3), Convert.ToInt32(s4), Convert.ToInt32(s5), Convert.ToInt32(s6), 0, DateTimeKind.Utc).ToLocalTime();
				}
				return new DateTime(Convert.ToInt32(s2), Convert.ToInt32(s3), Convert.ToInt32(s4), Convert.ToInt32(s5), Convert.ToInt32(s6), 0);
			}

			/// <summary>
			/// Serialises all twelve fields in a fixed order, then encrypts the UTF-16 text in CBC
			/// mode with key byte0 and IV byte1 and Base64-encodes it. DecryptPayload splits on
			/// '|', so a value containing the separator shifts every later pair.
			/// </summary>
			internal string EncryptPayload(byte[] byte0, byte[] byte1)
			{

				payloadBuffer = "";
				AppendField(ConfigKeys.UserLimitKey);
				AppendValue(UserLimit);
				AppendField(ConfigKeys.SeatLimitKey);
				AppendValue(SeatLimit);
				AppendField(ConfigKeys.VersionKey);
				AppendValue(Version);
				AppendField(ConfigKeys.GraceDaysKey);
				AppendValue(GraceDays);
				AppendField(ConfigKeys.MachineHashKey);
				AppendValue(MachineHash);
				AppendField(ConfigKeys.IssuedAtKey);
				AppendValue(IssuedAt);
				AppendField(ConfigKeys.CheckedAtKey);
				AppendValue(CheckedAt);
				AppendField(ConfigKeys.ExpiresAtKey);
				AppendValue(ExpiresAt);
				AppendField(ConfigKeys.IsActiveKey);
				AppendValue(IsActive);
				AppendField(ConfigKeys.EditionKey);
				AppendValue(Edition);
				AppendField(ConfigKeys.CustomerKey);
				AppendValue(Customer);
				AppendField(ConfigKeys.NoteKey);
				AppendValue(Note);

				// payloadBuffer ends up holding the Base64 output, so a second call must reset it
				// first, as the line above this block does.
				byte[] bytes = Encoding.Unicode.GetBytes(payloadBuffer);
				SymmetricAlgorithm symmetricAlgorithm = Support.CryptoHelpers.azp();
				symmetricAlgorithm.Mode = CipherMode.CBC;
				ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateEncryptor(byte0, byte1);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
				cryptoStream.Write(bytes, 0, bytes.Length);
				cryptoStream.FlushFinalBlock();
				byte[] inArray = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				payloadBuffer = Convert.ToBase64String(inArray);

				return payloadBuffer;
			}

			/// <summary>
			/// Adds the separator only between entries, so the text never starts with a separator.
			/// </summary>
			internal void AppendField(string s)
			{
				if (payloadBuffer.Length > 0)
				{
					payloadBuffer += Support.CryptoHelpers.azs(4064);
				}
				payloadBuffer += s;
			}

			/// <summary>
			/// Always prefixes the separator, so each field name and its value end up as adjacent
			/// split elements.
			/// </summary>
			internal void AppendValue(object o)
			{
				payloadBuffer += Support.CryptoHelpers.azs(4064);
				// Handles only int, DateTime, ulong, string and bool, and each branch returns at
				// once.
				if (o is int)
				{
					payloadBuffer += ((int)o).ToString();
					return;
				}
				if (o is DateTime)
				{
					// Dates are written as year, month, day, hour and minute with no seconds.
					// ParseDate reads the same positions back, so seconds are lost in a round
					// trip.
					payloadBuffer = string.Concat(new string[]
					{
						payloadBuffer,
						((DateTime)o).Year.ToString(Support.CryptoHelpers.azs(4070)),
						((DateTime)o).Month.ToString(Support.CryptoHelpers.azs(4078)),
						((DateTime)o).Day.ToString(Support.CryptoHelpers.azs(4078)),
						((DateTime)o).Hour.ToString(Support.CryptoHelpers.azs(4078)),
						((DateTime)o).Minute.ToString(Support.CryptoHelpers.azs(4078))
					});
					return;
				}
				if (o is ulong)
				{
					payloadBuffer += ((ulong)o).ToString();
					return;
				}
				if (o is string)
				{
					payloadBuffer += o.ToString();
					return;
				}
				if (o is bool)
				{
					if (((bool)o))
					{
						payloadBuffer += Support.CryptoHelpers.azs(296);
						return;
					}
					payloadBuffer += Support.CryptoHelpers.azs(4048);
					return;
				}
				// Any other type throws, including a null string field, because null fails every
				// type test.
				throw new Exception(Support.CryptoHelpers.azs(4086));
			}

			internal DateTime IssuedAt;

			internal DateTime CheckedAt;

			internal DateTime ExpiresAt;

			internal int UserLimit;

			internal int SeatLimit;

			internal int Version;

			internal ulong MachineHash;

			internal int GraceDays;

			internal string Edition;

			internal bool IsActive;

			internal string Customer;

			internal string Note;

			private string payloadBuffer;
		}

		internal partial class LicenseKeyReader
		{

			/// <summary>
			/// Expects a little-endian Int32 length L, then L signature bytes, then the signed data
			/// filling the rest. For a 300-byte blob with L = 256, the data is 300 - 4 - 256 = 40
			/// bytes. Any exception, such as a truncated blob, gives false.
			/// </summary>
			internal bool VerifySignature(byte[] byte0)
			{
				try
				{
					MemoryStream memoryStream = new MemoryStream(byte0);
					BinaryReader binaryReader = new BinaryReader(memoryStream);
					memoryStream.Position = 0L;
					byte[] byte2 = binaryReader.ReadBytes(binaryReader.ReadInt32());
					byte[] byte1 = binaryReader.ReadBytes((int)(memoryStream.Length - 4L - (long)byte2.Length));
					binaryReader.Close();
					// The data and signature are checked against an RSA key loaded from the
					// azs(474) string with size 2048.
					if (LicenseValidator.VerifySignature(LicenseValidator.LoadRsaKey(Support.CryptoHelpers.azs(474), 2048), byte1, byte2))
					{
						return true;
					}
					return false;
				}
				catch
				{
					return false;
				}
			}

			/// <summary>
			/// Reads a block with a one-byte length prefix starting at index, then moves index past
			/// it. With b[0] = 3 and index 0, it copies b[1] through b[3] and sets index to 4. A
			/// block is therefore at most 255 bytes long.
			/// </summary>
			private static byte[] ReadPrefixedBlock(ref int index, byte[] b)
			{
				// The byte is widened without a sign, so lengths range from 0 to 255. An empty
				// block still advances index by one.
				byte[] bytes = new byte[(int) b[index]];
				Array.Copy(b, index + 1, bytes, 0, bytes.Length);
				index = index + 1 + bytes.Length;
				return bytes;
			}

			internal string ProductName = "";
			internal ArrayList ActivationLog = new ArrayList();
			internal bool AllowOffline = true;
			internal bool CheckClock = true;
			internal bool EnableTelemetry;
			internal bool ShowNag;
			internal bool AllowTrialReset;
			internal string SupportEmail = "";
			internal string SupportUrl = "";
			internal bool ShowBalloon;
			internal bool AllowRemoteCheck;
			internal bool StrictMachineMatch = true;
			internal bool AutoRenew;
			internal bool LogEvents;
			internal bool ValidateSignature = true;
			internal bool AllowDebug;
			internal bool ForceRevalidate;
			internal bool ShowSplash;
			internal string ReferralCode = "";
			internal bool RequireNetwork = true;
			internal bool ShowExpiryWarning;
			internal bool EnableLocalCache;
			internal string ServerEndpoint = Support.CryptoHelpers.azs(4122);
			internal bool AllowDowngrade;
			internal int TrialDays = 28;
			internal string DefaultEdition = LicenseValidator.ConfigKeys.DefaultEditionName;
			internal int MaxRetries = 5;
			internal int RetryDelaySeconds;
			internal bool UseProxy;
			internal bool IsCompressed;
			internal int GraceDaysLimit = 31;
			internal bool AllowReactivation;
			/// <summary>
			/// Computed when each instance is constructed, one day after that moment.
			/// </summary>
			internal DateTime NextCheckDue = DateTime.Now.AddDays(1d);
			internal bool IsOffline;
			internal int WarningDays = 20;
			internal bool ShowRenewPrompt;
			internal int ReminderDays = 10;
			internal bool ShowReminder;
			internal int CheckIntervalMinutes = 60;
			internal bool LogVerbose;
			internal int LicenseLevel = 1;
			internal bool AllowMultiInstance;
			internal bool FeatureOne = true;
			internal bool FeatureTwo = true;
			internal bool FeatureThree = true;
			internal bool FeatureFour = true;
			internal bool FeatureFive = true;
			internal bool FeatureSix = true;
			internal bool FeatureSeven = true;
			internal bool FeatureEight = true;
			internal bool FeatureNine = true;
			internal bool FeatureTen = true;
			internal bool FeatureEleven = true;
			internal bool FeatureTwelve = true;
			internal bool FeatureThirteen;
			internal bool FeatureFourteen = true;
			internal bool FeatureFifteen = true;
			internal bool FeatureSixteen = true;
			internal string ServerUrlPrimary = Support.CryptoHelpers.azs(4140);
			internal string ServerUrlBackup = Support.CryptoHelpers.azs(4452);
			internal string ApiPath = Support.CryptoHelpers.azs(4674);
			internal string RegistryPath = Support.CryptoHelpers.azs(5102);
			internal string PublicKeyXml = Support.CryptoHelpers.azs(5372);
			internal string ProductSecret = Support.CryptoHelpers.azs(5546);
			internal string ActivationPath = Support.CryptoHelpers.azs(5880);
			internal string DeactivationPath = Support.CryptoHelpers.azs(5934);
			internal string StatusPath = Support.CryptoHelpers.azs(6096);
			internal string HeartbeatPath = Support.CryptoHelpers.azs(6288);
			internal string UserAgent = Support.CryptoHelpers.azs(6474);
			internal bool UseSsl = true;
			internal int CacheLifetimeDays = 90;
			internal string LastError = "";
			internal string ContactAddress = Support.CryptoHelpers.azs(6584);
			internal Hashtable ValidationCache = new Hashtable();

			/// <summary>
			/// Static, so one value is shared by every LicenseKeyReader instance.
			/// </summary>
			internal static LicenseData CurrentHandler;
		}
		#endregion
	}

}
