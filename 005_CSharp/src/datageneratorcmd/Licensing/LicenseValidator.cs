/*
 * Validates a license against a license server, finds stored license records in the registry,
 * files and drives, and compares the local hardware key with the one a license carries.
 * TryValidateLicense and TryValidateLicenseRemote build a request from a random 8-byte nonce, the
 * machine key and either a payload or the machine name. Each verifies the reply, checks that it
 * echoes the nonce, and starts a session whose timer fires every interval seconds. On failure they
 * set status to Expired or Invalid and, unless silent, call HandleExpiredLicense or
 * HandleInvalidLicense, which may show a message, disable the main window and end the process.
 * RefreshLicenseState gathers stored records through the Read* helpers, each keeping the candidate
 * with the larger MachineHash. The NextRandom* methods share one xorshift128 generator held in
 * four state fields.
 */
using System;
using System.IO;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Management;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Principal;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using Devart.Shell.Studio;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Resources;
using Newtonsoft.Json;
using System.ServiceModel.Description;
using System.Linq;

namespace Licensing
{
	internal partial class LicenseValidator : LicenseProvider
	{
		/// <summary>
		/// Returns a value in [minValue, maxValue) from one generator step. If maxValue - minValue
		/// overflows int, num2 goes negative, so the full 32-bit output is scaled by 2^-32 over the
		/// range computed as long. Otherwise the low 31 bits are scaled by 2^-31 over num2.
		/// Example: min 0, max 10, masked output 1073741824 gives 0.5 * 10 = 5. Equal bounds always
		/// return minValue.
		/// </summary>
		private int NextRandomInt(int minValue, int maxValue)
		{
			// An inverted range throws before the state is touched, so a rejected call does not
			// advance the sequence.
			if (minValue > maxValue)
			{
				throw new Exception(Support.CryptoHelpers.DecodeString(164));
			}
			// One xorshift128 step: t = s0 ^ (s0 << 11), the words shift down, and the new s3 = s3
			// ^ (s3 >> 19) ^ t ^ (t >> 8). Every NextRandom* method repeats this same step on the
			// shared fields.
			uint num = randomState0 ^ (randomState0 << 11);
			randomState0 = randomState1;
			randomState1 = randomState2;
			randomState2 = randomState3;
			int num2 = maxValue - minValue;
			if (num2 < 0)
			{
				// Overflow case, for example min int.MinValue and max int.MaxValue: num2 wraps to
				// -1, the long range is 4294967295, and the 2^-32 scale keeps the result below
				// maxValue.
				return minValue + (int)(2.3283064365386963E-10 * (double)(randomState3 = randomState3 ^ (randomState3 >> 19) ^ num ^ (num >> 8)) * (double)((long)maxValue - (long)minValue));
			}
			return minValue + (int)(4.656612873077393E-10 * (double)(2147483647 & (int)(randomState3 = randomState3 ^ (randomState3 >> 19) ^ num ^ (num >> 8))) * (double)num2);
		}

		/// <summary>
		/// Masks the output to 31 bits and scales by 2^-31, giving a double in [0, 1).
		/// </summary>
		internal double NextRandomDouble()
		{
			uint num = randomState0 ^ (randomState0 << 11);
			randomState0 = randomState1;
			randomState1 = randomState2;
			randomState2 = randomState3;
			return 4.656612873077393E-10 * (2147483647 & (randomState3 = randomState3 ^ (randomState3 >> 19) ^ num ^ (num >> 8)));
		}
		/// <summary>
		/// Fills the buffer four bytes per step, lowest byte first, working on local copies of the
		/// state. A 6-byte buffer gives num6 = 3: the loop writes bytes 0 to 3, then the tail takes
		/// one more step and writes bytes 4 and 5. An empty buffer leaves the state unchanged.
		/// </summary>
		internal void FillRandomBytes(byte[] buffer)
		{
			uint num = randomState0;
			uint num2 = randomState1;
			uint num3 = randomState2;
			uint num4 = randomState3;
			int num5 = 0;
			int num6 = buffer.Length - 3;
			while (num5 < num6)
			{
				uint num7 = num ^ (num << 11);
				num = num2;
				num2 = num3;
				num3 = num4;
				num4 = num4 ^ (num4 >> 19) ^ num7 ^ (num7 >> 8);
				buffer[num5++] = (byte)num4;
				buffer[num5++] = (byte)(num4 >> 8);
				buffer[num5++] = (byte)(num4 >> 16);
				buffer[num5++] = (byte)(num4 >> 24);
			}
			// One to three bytes remain. One extra step supplies them and its unused high bytes
			// are dropped.
			if (num5 < buffer.Length)
			{
				uint num8 = num ^ (num << 11);
				num = num2;
				num2 = num3;
				num3 = num4;
				num4 = num4 ^ (num4 >> 19) ^ num8 ^ (num8 >> 8);
				buffer[num5++] = (byte)num4;
				if (num5 < buffer.Length)
				{
					buffer[num5++] = (byte)(num4 >> 8);
					if (num5 < buffer.Length)
					{
						buffer[num5++] = (byte)(num4 >> 16);
						if (num5 < buffer.Length)
						{
							buffer[num5] = (byte)(num4 >> 24);
						}
					}
				}
			}
			// Writing the locals back makes later calls continue after the steps this fill used.
			randomState0 = num;
			randomState1 = num2;
			randomState2 = num3;
			randomState3 = num4;
		}
		/// <summary>
		/// Returns the full 32-bit output of one step.
		/// </summary>
		internal uint NextRandomUInt()
		{
			uint num = randomState0 ^ (randomState0 << 11);
			randomState0 = randomState1;
			randomState1 = randomState2;
			randomState2 = randomState3;
			return randomState3 = randomState3 ^ (randomState3 >> 19) ^ num ^ (num >> 8);
		}
		/// <summary>
		/// Clears the sign bit, so the result lies in 0 to int.MaxValue.
		/// </summary>
		internal int NextRandomPositiveInt()
		{
			uint num = randomState0 ^ (randomState0 << 11);
			randomState0 = randomState1;
			randomState1 = randomState2;
			randomState2 = randomState3;
			return 2147483647 & (int)(randomState3 = randomState3 ^ (randomState3 >> 19) ^ num ^ (num >> 8));
		}
		/// <summary>
		/// Hands out one bit per call from a cached 32-bit word, using formatVersion as the bit
		/// mask. When the mask equals 1, a new word is drawn and the mask resets to bit 31. Each
		/// later call shifts the mask right, so calls 1 to 32 read bits 31 down to 0 and call 33
		/// draws again. Returns true when the selected bit is zero.
		/// </summary>
		internal bool NextRandomBit()
		{
			if (formatVersion == 1u)
			{
				uint num = randomState0 ^ (randomState0 << 11);
				randomState0 = randomState1;
				randomState1 = randomState2;
				randomState2 = randomState3;
				randomOutput = randomState3 = randomState3 ^ (randomState3 >> 19) ^ num ^ (num >> 8);
				formatVersion = 2147483648u;
				return (randomOutput & formatVersion) == 0;
			}
			return (randomOutput & (formatVersion >>= 1)) == 0;
		}
		private void Reserved()
		{
		}
		/// <summary>
		/// Timer handler that ends the process with exit code 1 when it runs less than 10,000,000
		/// file-time ticks (one second) from the last recorded time, in either direction because of
		/// Math.Abs. It then stores the current time for the next call.
		/// </summary>
		private static void CheckClockRollback(object sender, ElapsedEventArgs args)
		{
			if (Math.Abs((DateTime.Now.ToFileTimeUtc() - lastCheckTime.ToFileTimeUtc())) < 10000000)
			{
				TerminateProcess(GetCurrentProcess(), 1);
			}
			lastCheckTime = DateTime.Now;
		}
		/// <summary>
		/// Compares count bytes at the two offsets. If either range would run past its array, it
		/// returns false instead of throwing, and count 0 returns true. The validators call it with
		/// offsets 0 and 1 and count 8 to check the echoed nonce.
		/// </summary>
		private static bool BytesMatchAt(byte[] first, byte[] second, int firstOffset, int secondOffset, int count)
		{
			if (firstOffset + count <= first.Length && secondOffset + count <= second.Length)
			{
				for (int i = 0; i < count; i++)
				{
					if (first[firstOffset + i] != second[secondOffset + i])
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// FeatureFourteen decides whether the StatusPath message is shown. FeatureFour decides
		/// whether the main window is disabled before that message and whether the process is ended
		/// afterwards. The host is told of the failure in every case.
		/// </summary>
		private static void HandleInvalidLicense(LicenseKeyReader license)
		{
			if (license.FeatureFourteen)
			{
				string message = license.StatusPath;
				if (license.FeatureFour)
				{
					// When useKeepAliveTimer is set, a reminder timer starts with due time
					// timerDueMs and then repeats every 30 seconds.
					if (useKeepAliveTimer)
					{
						ReminderTask.reminderTimer = new System.Threading.Timer(new TimerCallback(new ReminderTask().OnReminder), null, (int)timerDueMs, 30000);
					}
					try
					{
						// Errors from disabling the window are swallowed, so a process without a
						// main window still reaches ShowMessage.
						EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
					}
					catch
					{
					}
				}
				ShowMessage(message);
			}
			AppHost.HostEvents.NotifyLicenseFailure();
			if (license.FeatureFour)
			{
				try
				{
					// TerminateProcess runs only after the host notification, so the host always
					// hears of the failure first.
					TerminateProcess(GetCurrentProcess(), 1);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Same flow as HandleInvalidLicense, but FeatureSixteen gates the message and its text
		/// comes from UserAgent.
		/// </summary>
		private static void HandleExpiredLicense(LicenseKeyReader license)
		{
			if (license.FeatureSixteen)
			{
				string message = license.UserAgent;
				if (license.FeatureFour)
				{
					if (useKeepAliveTimer)
					{
						ReminderTask.reminderTimer = new System.Threading.Timer(new TimerCallback(new ReminderTask().OnReminder), null, (int)timerDueMs, 30000);
					}
					try
					{
						EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
					}
					catch
					{
					}
				}
				ShowMessage(message);
			}
			AppHost.HostEvents.NotifyLicenseFailure();
			if (license.FeatureFour)
			{
				try
				{
					TerminateProcess(GetCurrentProcess(), 1);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Request layout: byte 0 is 0, bytes 1 to 8 the nonce, byte 9 the machine-key length,
		/// bytes 10 to 13 the payload length in BitConverter order, then the key, then the payload.
		/// Example: a 10-byte key and a 20-byte payload give a 44-byte request with the payload at
		/// offset 24. Any exception, including a key longer than 255 bytes failing Convert.ToByte,
		/// ends as Invalid.
		/// </summary>
		internal static bool TryValidateLicense(byte[] key, byte[] cipherIv, byte[] payload, LicenseKeyReader serverInfo, LicenseKeyReader license, ref LicenseModel.LicenseStatus status, bool silent)
		{
			try
			{
				RandomNumberGenerator random = RandomNumberGenerator.Create();
				byte[] array = new byte[8];
				random.GetBytes(array);
				ulong nonce = BitConverter.ToUInt64(array, 0);
				byte[] array2 = Encoding.Unicode.GetBytes(GetMachineKey(true, true, true, true, true, true, true));
				string text = GetOverrideKey();
				// A non-empty override key that differs from the table string replaces the
				// hardware key in the request and in the session.
				if (text != null && text.Length > 0 && text != Support.CryptoHelpers.DecodeString(230))
				{
					array2 = Encoding.Unicode.GetBytes(text);
				}
				byte[] bytes = BitConverter.GetBytes(payload.Length);
				byte[] array3 = new byte[14 + array2.Length + payload.Length];
				array3[0] = 0;
				Array.Copy(array, 0, array3, 1, 8);
				array3[9] = Convert.ToByte(array2.Length);
				Array.Copy(bytes, 0, array3, 10, 4);
				Array.Copy(array2, 0, array3, 14, array2.Length);
				Array.Copy(payload, 0, array3, 14 + array2.Length, payload.Length);
				byte[] array4 = null;
				string text2 = serverInfo.SupportEmail;
				// When SupportEmail contains the marker past its first character, it is split on
				// ';' and each trimmed entry is tried in turn. The first entry whose cipher
				// returns a non-empty result is kept in text2 and handed to the session.
				if (serverInfo.SupportEmail.IndexOf(Support.CryptoHelpers.DecodeString(284)) > 0)
				{
					string[] array5 = serverInfo.SupportEmail.Split(';');
					Exception ex = null;
					string[] array6 = array5;
					foreach (string text3 in array6)
					{
						try
						{
							string text4 = text3.Trim();
							LicenseCipher cipher = new LicenseCipher(text4);
							array4 = cipher.Transform(array3);
							if (array4 != null && array4.Length > 0)
							{
								text2 = text4;
								break;
							}
						}
						catch (Exception ex2)
						{
							ex = ex2;
						}
					}
					// The last exception is rethrown only when no entry produced a result. If
					// every entry simply returned empty, flow falls through to the Invalid branch
					// below.
					if ((array4 == null || array4.Length == 0) && ex != null)
					{
						throw ex;
					}
				}
				else
				{
					LicenseCipher cipher2 = new LicenseCipher(serverInfo.SupportEmail);
					array4 = cipher2.Transform(array3);
				}
				// A first reply byte of 1 means expired. The length test guards the index, so the
				// empty-reply check can safely come second.
				if (array4 != null && array4.Length > 0 && array4[0] == 1)
				{
					status = LicenseModel.LicenseStatus.Expired;
					if (!silent)
					{
						HandleExpiredLicense(license);
					}
					return false;
				}
				if (array4 == null || array4.Length == 0)
				{
					status = LicenseModel.LicenseStatus.Invalid;
					if (!silent)
					{
						HandleInvalidLicense(license);
					}
					return false;
				}
				byte[] array7 = new byte[0];
				SymmetricAlgorithm symmetricAlgorithm = Support.CryptoHelpers.CreateCipher();
				symmetricAlgorithm.Mode = CipherMode.CBC;
				// The reply is decrypted in CBC mode with the caller's key and IV. A padding or
				// key error throws into the outer catch and yields Invalid.
				ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(key, cipherIv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
				cryptoStream.Write(array4, 0, array4.Length);
				cryptoStream.FlushFinalBlock();
				array7 = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				// After the signature check, the plaintext is an Int32 length n, n bytes, then a
				// body. The body holds: byte 0 the status, bytes 1 to 8 the nonce echo, 9 to 24 a
				// GUID, 25 to 28 the seat count and 29 to 32 the interval in seconds. A body
				// shorter than 33 bytes makes the reads throw, which yields Invalid.
				if (license.VerifySignature(array7))
				{
					MemoryStream input = new MemoryStream(array7);
					BinaryReader binaryReader = new BinaryReader(input);
					input.Position = 0L;
					byte[] array8 = binaryReader.ReadBytes(binaryReader.ReadInt32());
					byte[] array9 = binaryReader.ReadBytes((int)(input.Length - 4 - array8.Length));
					binaryReader.Close();
					// An empty body, or one whose first byte is not 0, falls to the Expired
					// branch.
					if (array9.Length > 0 && array9[0] == 0)
					{
						// A nonce that differs from the one sent means the reply does not belong
						// to this request, so it is treated as Invalid.
						if (BytesMatchAt(array, array9, 0, 1, 8))
						{
							byte[] array10 = new byte[16];
							Array.Copy(array9, 9, array10, 0, 16);
							Guid sessionGuid = new Guid(array10);
							int seatCount = BitConverter.ToInt32(array9, 25);
							int interval = BitConverter.ToInt32(array9, 29);
							// The existing session is stopped before it is replaced, so only the
							// new one stays current.
							if (LicenseSession.Current != null)
							{
								LicenseSession.Current.Stop();
							}
							LicenseSession.Current = new LicenseSession(nonce, array2, sessionGuid, seatCount, text2, interval, license);
							// The first tick comes after interval seconds, then one every interval
							// seconds. With interval 0 the callback runs once, immediately.
							LicenseSession.Current.timer = new System.Threading.Timer(LicenseSession.Current.OnTimer, null, interval * 1000, interval * 1000);
							return true;
						}
						status = LicenseModel.LicenseStatus.Invalid;
						if (!silent)
						{
							HandleInvalidLicense(license);
						}
						return false;
					}
					status = LicenseModel.LicenseStatus.Expired;
					if (!silent)
					{
						HandleExpiredLicense(license);
					}
					return false;
				}
				status = LicenseModel.LicenseStatus.Invalid;
				if (!silent)
				{
					HandleInvalidLicense(license);
				}
				return false;
			}
			catch (Exception)
			{
				status = LicenseModel.LicenseStatus.Invalid;
				if (!silent)
				{
					HandleInvalidLicense(license);
				}
				return false;
			}
		}
		/// <summary>
		/// Releases every registered remote session at process exit and swallows errors so shutdown
		/// continues.
		/// </summary>
		private static void OnProcessExit(object sender, EventArgs args)
		{
			try
			{
				RemoteLicenseSession.ReleaseAll(true);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Remote form of TryValidateLicense over a WCF NetTcp channel to SupportUrl. The request
		/// is byte 0 = 0, the nonce, a key-length byte, the key, a name-length byte, and the
		/// machine name in UTF-16. Example: a 10-byte key and "PC1" (6 bytes) give 27 bytes, with
		/// the name length at index 20. The reply is checked with LicenseKeyReader.ValidateLicense
		/// instead of being decrypted, then parsed like the local reply. sessionId stays empty
		/// unless validation succeeds.
		/// </summary>
		internal static bool TryValidateLicenseRemote(byte[] key, byte[] cipherIv, LicenseKeyReader serverInfo, LicenseKeyReader license, ref LicenseModel.LicenseStatus status, bool silent, bool replaceSessions, out string sessionId, SecurityMode securityMode, NetworkCredential credential)
		{
			sessionId = "";
			try
			{
				// The flag makes the exit handler subscribe only once, however many remote
				// validations run.
				if (!exitHandlerAttached)
				{
					exitHandlerAttached = true;
					AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
				}
				RandomNumberGenerator random = RandomNumberGenerator.Create();
				byte[] array = new byte[8];
				random.GetBytes(array);
				ulong nonce = BitConverter.ToUInt64(array, 0);
				byte[] array2 = Encoding.Unicode.GetBytes(GetMachineKey(true, true, true, true, true, true, true));
				string text = GetOverrideKey();
				if (text != null && text.Length > 0 && text != Support.CryptoHelpers.DecodeString(230))
				{
					array2 = Encoding.Unicode.GetBytes(text);
				}
				byte[] bytes = Encoding.Unicode.GetBytes(Environment.MachineName);
				byte[] array3 = new byte[11 + array2.Length + bytes.Length];
				array3[0] = 0;
				Array.Copy(array, 0, array3, 1, 8);
				array3[9] = Convert.ToByte(array2.Length);
				Array.Copy(array2, 0, array3, 10, array2.Length);
				array3[10 + array2.Length] = Convert.ToByte(bytes.Length);
				Array.Copy(bytes, 0, array3, 11 + array2.Length, bytes.Length);
				// A malformed SupportUrl makes the Uri constructor throw, which reaches the catch
				// and yields Invalid.
				EndpointAddress remoteAddress = new EndpointAddress(new Uri(serverInfo.SupportUrl));
				NetTcpBinding binding = new NetTcpBinding(securityMode);
				binding.MaxConnections = 4500;
				ChannelFactory<ILicenseService> channelFactory = new ChannelFactory<ILicenseService>(binding, remoteAddress);
				if (credential != null)
				{
					channelFactory.Credentials.Windows.ClientCredential = credential;
				}
				ILicenseService licenseService = channelFactory.CreateChannel();
				byte[] array4 = licenseService.CheckLicense(array3);
				if (array4 != null && array4.Length > 0 && array4[0] == 1)
				{
					status = LicenseModel.LicenseStatus.Expired;
					if (!silent)
					{
						HandleExpiredLicense(license);
					}
					return false;
				}
				if (array4 == null || array4.Length == 0)
				{
					status = LicenseModel.LicenseStatus.Invalid;
					if (!silent)
					{
						HandleInvalidLicense(license);
					}
					return false;
				}
				byte[] response = array4;
				if (LicenseKeyReader.ValidateLicense(response))
				{
					MemoryStream input = new MemoryStream(response);
					BinaryReader binaryReader = new BinaryReader(input);
					input.Position = 0L;
					byte[] array5 = binaryReader.ReadBytes(binaryReader.ReadInt32());
					byte[] array6 = binaryReader.ReadBytes((int)(input.Length - 4 - array5.Length));
					binaryReader.Close();
					if (array6.Length > 0 && array6[0] == 0)
					{
						if (BytesMatchAt(array, array6, 0, 1, 8))
						{
							byte[] array7 = new byte[16];
							Array.Copy(array6, 9, array7, 0, 16);
							Guid guid = new Guid(array7);
							int seatCount = BitConverter.ToInt32(array6, 25);
							int interval = BitConverter.ToInt32(array6, 29);
							// With replaceSessions set, all registered sessions are closed before
							// the new one is added.
							if (replaceSessions)
							{
								RemoteLicenseSession.CloseAll();
							}
							// The session keeps the service channel and factory it was validated
							// with, and also stores the URL, a matching binding and the
							// credential.
							RemoteLicenseSession session = new RemoteLicenseSession(nonce, array2, guid, seatCount, serverInfo.SupportUrl, interval, license, licenseService, channelFactory);
							session.serverUrl = serverInfo.SupportUrl;
							session.binding = new System.ServiceModel.NetTcpBinding(securityMode);
							session.binding.MaxConnections = 4500;
							session.credential = credential;
							// The session is registered under its SessionId before its timer
							// starts. The same id is returned to the caller.
							RemoteLicenseSession.Register(session.SessionId, session);
							session.timer = new System.Threading.Timer(session.OnTimer, null, interval * 1000, interval * 1000);
							sessionId = session.SessionId;
							return true;
						}
						status = LicenseModel.LicenseStatus.Invalid;
						if (!silent)
						{
							HandleInvalidLicense(license);
						}
						return false;
					}
					status = LicenseModel.LicenseStatus.Expired;
					if (!silent)
					{
						HandleExpiredLicense(license);
					}
					return false;
				}
				status = LicenseModel.LicenseStatus.Invalid;
				if (!silent)
				{
					HandleInvalidLicense(license);
				}
				return false;
			}
			catch (Exception)
			{
				status = LicenseModel.LicenseStatus.Invalid;
				if (!silent)
				{
					HandleInvalidLicense(license);
				}
				return false;
			}
		}
		/// <summary>
		/// BackgroundWorker handler that always forces a refresh.
		/// </summary>
		private static void OnBackgroundWork(object sender, DoWorkEventArgs args)
		{
			RefreshLicenseState(true);
		}
		/// <summary>
		/// Runs once per process unless force is set. It reads stored records from the registry,
		/// the files near the assembly and on drives, and the CommonApplicationData file, in that
		/// order. A non-forced run that finds a record with a Customer value takes product fields
		/// from it. Otherwise the record is rebuilt from current machine keys and written back.
		/// </summary>
		internal static void RefreshLicenseState(bool force)
		{
			if (initialized && !force)
			{
				return;
			}
			initialized = true;
			string text = "";
			bool result = false;
			Encryptor license = null;
			try
			{
				text = GenerateLicenseKey(false);
				ReadRegistryLicense(ref license, null, text);
				ReadLicenseFromFiles(ref license, System.Type.GetTypeFromHandle(Metadata.MetadataResolver.ResolveTypeHandle(33554591)), text);
				ReadLicenseFile(ref license, null, text);
				// Customer must split on '\' into at least three parts, and Note must be base64 of
				// UTF-16 text. If either fails, the exception is swallowed and result stays false,
				// which triggers a rebuild. A forced run always rebuilds.
				if (!force && license != null && license.Customer != null && license.Customer.Length > 0)
				{
					string[] array = license.Customer.Split(new char[1] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
					productName = array[0].Trim();
					productEdition = array[1].Trim();
					productSerial = array[2].Trim();
					cachedMachineId = Encoding.Unicode.GetString(Convert.FromBase64String(license.Note));
					result = true;
				}
			}
			catch
			{
			}
			// This GetTamperCode value discards a record that was read successfully and forces a
			// rebuild.
			if (GetTamperCode() == 1718264361)
			{
				result = false;
			}
			if (!result)
			{
				productName = GetMachineKeyLegacy(true, true, true, true, true, true, false);
				productEdition = GetMachineKeyAlternate(true, true, true, true, true, true, false);
				productSerial = GetMachineKey(true, true, true, true, true, true, false);
				// The machine id comes from the first non-empty cache, checked in this order:
				// BIOS, MAC, processor. If all are empty, cachedMachineId keeps its earlier value.
				if (cachedBiosId != null && cachedBiosId.Length > 0)
				{
					cachedMachineId = cachedBiosId;
				}
				else if (cachedMacKey != null && cachedMacKey.Length > 0)
				{
					cachedMachineId = cachedMacKey;
				}
				else if (cachedProcessorId != null && cachedProcessorId.Length > 0)
				{
					cachedMachineId = cachedProcessorId;
				}
				if (license == null)
				{
					license = new Encryptor();
				}
				license.Customer = productName + Support.CryptoHelpers.DecodeString(290) + productEdition + Support.CryptoHelpers.DecodeString(290) + productSerial;
				license.Note = Convert.ToBase64String(Encoding.Unicode.GetBytes(cachedMachineId));
				WriteLicenseData(ref license, Type.GetTypeFromHandle(Metadata.MetadataResolver.ResolveTypeHandle(33554591)), false, text);
			}
			bool flag = false;
			try
			{
				// lockTaken pattern: the finally block releases syncRoot only if Enter actually
				// took it.
				Monitor.Enter(syncRoot, ref flag);
				// The 500 ms check timer and the StateChanged subscription start only after a
				// non-forced run that read a stored record. timerStarted keeps them to a single
				// start.
				if (force || !result)
				{
					return;
				}
				if (!timerStarted)
				{
					timerStarted = true;
					LicenseCheckTimer.timer = new System.Threading.Timer(LicenseCheckTimer.OnTick, null, 500, 500);
					AppHost.HostEvents.StateChanged += OnLicenseChanged;
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(syncRoot);
				}
			}
		}
		/// <summary>
		/// The first call unsubscribes this handler from StateChanged. The flag makes later calls
		/// do nothing.
		/// </summary>
		private static void OnLicenseChanged()
		{
			if (!hostHandlerAttached)
			{
				hostHandlerAttached = true;
				try
				{
					AppHost.HostEvents.StateChanged -= OnLicenseChanged;
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// The machine key, built with the reader's component flags, must have 29 characters: six
		/// 4-character groups at offsets 0, 5, 10, 15, 20 and 25. Each group is compared with
		/// DefaultEdition, which must also reach 29 characters or Substring throws. A mismatch adds
		/// to num only if its flag is enabled. The flags for groups 0 to 5 are ValidateSignature,
		/// AutoRenew, LogEvents, RequireNetwork, StrictMachineMatch and AllowDebug.
		/// </summary>
		internal static bool CheckLicenseMatch(int tolerance, LicenseKeyReader reader, ref bool secondMatch, ref bool thirdMatch, ref bool fourthMatch, ref bool fifthMatch, ref bool firstMatch, ref bool sixthMatch)
		{
			secondMatch = false;
			thirdMatch = false;
			fourthMatch = false;
			fifthMatch = false;
			firstMatch = false;
			sixthMatch = false;
			string text = GetMachineKey(reader.AutoRenew, reader.LogEvents, reader.RequireNetwork, reader.StrictMachineMatch, reader.ValidateSignature, reader.AllowDebug, true);
			if (text.Length == 29)
			{
				int num = 0;
				if (reader.ValidateSignature && reader.DefaultEdition.Substring(0, 4) != text.Substring(0, 4))
				{
					num++;
				}
				// The out flags report plain equality for each group on the first key only,
				// whatever the enable flags say.
				if (reader.DefaultEdition.Substring(0, 4) == text.Substring(0, 4))
				{
					firstMatch = true;
				}
				if (reader.AutoRenew && reader.DefaultEdition.Substring(5, 4) != text.Substring(5, 4))
				{
					num++;
				}
				if (reader.DefaultEdition.Substring(5, 4) == text.Substring(5, 4))
				{
					secondMatch = true;
				}
				// For group 2, a code accepted by IsKnownMac does not count as a mismatch and
				// still sets thirdMatch. Group 4 does the same with IsKeyRegistered.
				if (reader.LogEvents && reader.DefaultEdition.Substring(10, 4) != text.Substring(10, 4) && !IsKnownMac(reader.DefaultEdition.Substring(10, 4)))
				{
					num++;
				}
				if (reader.DefaultEdition.Substring(10, 4) == text.Substring(10, 4))
				{
					thirdMatch = true;
				}
				else if (IsKnownMac(reader.DefaultEdition.Substring(10, 4)))
				{
					thirdMatch = true;
				}
				if (reader.RequireNetwork && reader.DefaultEdition.Substring(15, 4) != text.Substring(15, 4))
				{
					num++;
				}
				if (reader.DefaultEdition.Substring(15, 4) == text.Substring(15, 4))
				{
					fourthMatch = true;
				}
				if (reader.StrictMachineMatch && reader.DefaultEdition.Substring(20, 4) != text.Substring(20, 4) && !IsKeyRegistered(reader.DefaultEdition.Substring(20, 4)))
				{
					num++;
				}
				if (reader.DefaultEdition.Substring(20, 4) == text.Substring(20, 4))
				{
					fifthMatch = true;
				}
				else if (IsKeyRegistered(reader.DefaultEdition.Substring(20, 4)))
				{
					fifthMatch = true;
				}
				if (reader.AllowDebug && reader.DefaultEdition.Substring(25, 4) != text.Substring(25, 4))
				{
					num++;
				}
				if (reader.DefaultEdition.Substring(25, 4) == text.Substring(25, 4))
				{
					sixthMatch = true;
				}
				// When num exceeds RetryDelaySeconds, the alternate key is tried, then the legacy
				// key. These retries apply neither exemption and leave the out flags untouched. A
				// retry key that is not 29 characters keeps the previous count.
				if (reader.RetryDelaySeconds - num < 0)
				{
					text = GetMachineKeyAlternate(reader.AutoRenew, reader.LogEvents, reader.RequireNetwork, reader.StrictMachineMatch, reader.ValidateSignature, reader.AllowDebug, true);
					if (text.Length == 29)
					{
						num = 0;
						if (reader.ValidateSignature && reader.DefaultEdition.Substring(0, 4) != text.Substring(0, 4))
						{
							num++;
						}
						if (reader.AutoRenew && reader.DefaultEdition.Substring(5, 4) != text.Substring(5, 4))
						{
							num++;
						}
						if (reader.LogEvents && reader.DefaultEdition.Substring(10, 4) != text.Substring(10, 4))
						{
							num++;
						}
						if (reader.RequireNetwork && reader.DefaultEdition.Substring(15, 4) != text.Substring(15, 4))
						{
							num++;
						}
						if (reader.StrictMachineMatch && reader.DefaultEdition.Substring(20, 4) != text.Substring(20, 4))
						{
							num++;
						}
						if (reader.AllowDebug && reader.DefaultEdition.Substring(25, 4) != text.Substring(25, 4))
						{
							num++;
						}
					}
					if (reader.RetryDelaySeconds - num < 0)
					{
						text = GetMachineKeyLegacy(reader.AutoRenew, reader.LogEvents, reader.RequireNetwork, reader.StrictMachineMatch, reader.ValidateSignature, reader.AllowDebug, true);
						if (text.Length == 29)
						{
							num = 0;
							if (reader.ValidateSignature && reader.DefaultEdition.Substring(0, 4) != text.Substring(0, 4))
							{
								num++;
							}
							if (reader.AutoRenew && reader.DefaultEdition.Substring(5, 4) != text.Substring(5, 4))
							{
								num++;
							}
							if (reader.LogEvents && reader.DefaultEdition.Substring(10, 4) != text.Substring(10, 4))
							{
								num++;
							}
							if (reader.RequireNetwork && reader.DefaultEdition.Substring(15, 4) != text.Substring(15, 4))
							{
								num++;
							}
							if (reader.StrictMachineMatch && reader.DefaultEdition.Substring(20, 4) != text.Substring(20, 4))
							{
								num++;
							}
							if (reader.AllowDebug && reader.DefaultEdition.Substring(25, 4) != text.Substring(25, 4))
							{
								num++;
							}
						}
						if (reader.RetryDelaySeconds - num < 0)
						{
							// As a last step, a DefaultEdition equal to the override key, when
							// that key is not the table string, clears all mismatches.
							text = GetOverrideKey();
							if (reader.DefaultEdition == text && text != Support.CryptoHelpers.DecodeString(230))
							{
								num = 0;
							}
						}
					}
				}
				// Fails when mismatches exceed tolerance. Example: tolerance 1, RetryDelaySeconds
				// 1, two mismatches on the first key and one on the alternate gives num 1, and 1 -
				// 1 = 0 passes.
				if (tolerance - num < 0)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Reads the BasePath name first when asked, then DefaultName, so either entry can win on
		/// MachineHash.
		/// </summary>
		internal static void ReadLicenseFromRegistry(ref Encryptor license, string keyPath, bool includeBasePath)
		{
			if (includeBasePath)
			{
				ReadRegistryLicense(ref license, keyPath, BasePath);
			}
			ReadRegistryLicense(ref license, keyPath, DefaultName);
		}
		/// <summary>
		/// Tries HKCU, HKCR, HKU and HKLM in turn. The subkey is a prefix plus name plus separator.
		/// With no keyPath, the ConfigKey01 prefix is tried before ConfigKey03. Only a strictly
		/// larger MachineHash replaces the current record, so ties keep the earlier hive. If a hive
		/// errors, its catch skips it without touching license.
		/// </summary>
		internal static void ReadRegistryLicense(ref Encryptor license, string keyPath, string name)
		{
			for (int i = 0; i < 4; i++)
			{
				try
				{
					string text = ConfigKeys.ConfigKey01;
					string text2 = ConfigKeys.ConfigKey03;
					string text3 = name + Support.CryptoHelpers.DecodeString(290);
					RegistryKey registryKey = null;
					switch (i)
					{
					case 0:
						registryKey = Microsoft.Win32.Registry.CurrentUser;
						break;
					case 1:
						registryKey = Microsoft.Win32.Registry.ClassesRoot;
						break;
					case 2:
						registryKey = Microsoft.Win32.Registry.Users;
						break;
					case 3:
						registryKey = Microsoft.Win32.Registry.LocalMachine;
						break;
					default:
						registryKey = Microsoft.Win32.Registry.CurrentUser;
						break;
					}
					RegistryKey registryKey2 = null;
					if (keyPath == null)
					{
						registryKey2 = registryKey.OpenSubKey(text + text3, writable: false);
						if (registryKey2 == null)
						{
							registryKey2 = registryKey.OpenSubKey(text2 + text3, writable: false);
						}
					}
					else
					{
						registryKey2 = registryKey.OpenSubKey(keyPath + text3, writable: false);
					}
					if (registryKey2 == null)
					{
						continue;
					}
					Encryptor candidate = new Encryptor();
					candidate.DecryptPayload((string)registryKey2.GetValue(Support.CryptoHelpers.DecodeString(296)), CipherKey, CipherIv);
					if (license == null)
					{
						license = candidate;
					}
					if (candidate.MachineHash > license.MachineHash)
					{
						license = candidate;
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Looks first beside the owner type's assembly file, then under the Personal folder and
		/// each ready fixed drive. A null or empty name falls back to DefaultName.
		/// </summary>
		internal static void ReadLicenseFromFiles(ref Encryptor license, Type ownerType, string name)
		{
			string text = DefaultName;
			if (name != null && name.Length > 0)
			{
				text = name;
			}
			try
			{
				if (Support.CryptoHelpers.GetAssemblyLocation(ownerType.Assembly).ToString().Length > 0 && File.Exists(Support.CryptoHelpers.GetAssemblyLocation(ownerType.Assembly).ToString()))
				{
					Encryptor candidate = new Encryptor();
					string text2 = ReadFileSafely(Path.GetDirectoryName(Support.CryptoHelpers.GetAssemblyLocation(ownerType.Assembly).ToString()), text);
					if (text2 != null && text2.Length > 0)
					{
						candidate.DecryptPayload(text2, CipherKey, CipherIv);
						if (license == null)
						{
							license = candidate;
						}
						if (candidate.MachineHash > license.MachineHash)
						{
							license = candidate;
						}
					}
				}
			}
			catch
			{
			}
			try
			{
				// Derives the first drive-scan letter from the name's first UTF-8 byte: keep the
				// low byte, reduce values over 26 to the low four bits, then add 64. Example: 'b'
				// (98) gives 98 & 15 = 2, plus 64 = 66. An empty name throws here, which skips the
				// drive scan.
				int num = Encoding.UTF8.GetBytes(text)[0];
				num &= 0xFF;
				if (num > 26)
				{
					num &= 0xF;
				}
				num += 64;
				ReadLicenseFromDrive(Environment.GetFolderPath(Environment.SpecialFolder.Personal), text, num, ref license);
				List<DriveInfo> list = GetFixedDrives();
				foreach (DriveInfo item in list)
				{
					try
					{
						ReadLicenseFromDrive(item.Name, text, num, ref license);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// The result is cached after the first call. The flag is set before the scan, so later
		/// calls return the shared list as it stands. Drives that throw or time out are left out.
		/// </summary>
		internal static List<DriveInfo> GetFixedDrives()
		{
			if (drivesScanned)
			{
				return fixedDrives;
			}
			drivesScanned = true;
			DriveInfo[] drives = DriveInfo.GetDrives();
			foreach (DriveInfo driveInfo in drives)
			{
				try
				{
					if (IsFixedDriveReady(driveInfo))
					{
						fixedDrives.Add(driveInfo);
					}
				}
				catch
				{
				}
			}
			return fixedDrives;
		}
		/// <summary>
		/// True for a ready drive whose format and upper-cased DriveType name equal two table
		/// strings.
		/// </summary>
		internal static bool IsFixedNtfsDrive(object state)
		{
			DriveInfo driveInfo = (DriveInfo)state;
			if (driveInfo.IsReady && driveInfo.DriveFormat == Support.CryptoHelpers.DecodeString(302) && driveInfo.DriveType.ToString().ToUpper() == Support.CryptoHelpers.DecodeString(314))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Runs the drive check on a task and waits at most 100 ms, so a slow drive counts as not
		/// ready. A faulted task is completed, so reading Result throws, and GetFixedDrives catches
		/// that.
		/// </summary>
		internal static bool IsFixedDriveReady(DriveInfo drive)
		{
			System.Threading.Tasks.Task<bool> task = System.Threading.Tasks.Task<bool>.Factory.StartNew(IsFixedNtfsDrive, drive);
			task.Wait(100);
			if (task.IsCompleted && task.Result)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Starts one letter after startLetter and wraps from 'Z' (90) to 'A' (65), covering 26
		/// letters. Example: 66 tries 'C' first, and 90 tries 'A'. It stops at the first letter
		/// with any matching directory, even if reading from it fails. A missing root throws into
		/// the outer catch and ends the scan.
		/// </summary>
		private static void ReadLicenseFromDrive(string root, string name, int startLetter, ref Encryptor license)
		{
			try
			{
				byte b = (byte)startLetter;
				for (int i = 0; i < 26; i++)
				{
					b++;
					if (b > 90)
					{
						b = 65;
					}
					string[] array = Directory.GetDirectories(root, Encoding.ASCII.GetString(new byte[1] { b }) + Support.CryptoHelpers.DecodeString(328));
					if (array == null || array.Length <= 0)
					{
						continue;
					}
					try
					{
						Encryptor candidate = new Encryptor();
						string text = ReadFileSafely(array[0], name);
						if (text != null && text.Length > 0)
						{
							candidate.DecryptPayload(text, CipherKey, CipherIv);
							if (license == null)
							{
								license = candidate;
							}
							if (candidate.MachineHash > license.MachineHash)
							{
								license = candidate;
							}
						}
					}
					catch
					{
					}
					break;
				}
			}
			catch
			{
			}
		}
		internal static void ReadLicenseFiles(ref Encryptor license, string folder, bool includeBasePath)
		{
			// Reads DefaultName first and BasePath second, the reverse of ReadLicenseFromRegistry.
			ReadLicenseFile(ref license, folder, DefaultName);
			if (includeBasePath)
			{
				ReadLicenseFile(ref license, folder, BasePath);
			}
		}
		/// <summary>
		/// The path is CommonApplicationData, folder (or ConfigKey04) and name joined without
		/// separators, so folder must carry its own. The file bytes are decoded as UTF-16 before
		/// DecryptPayload, and a larger MachineHash wins as in the other readers.
		/// </summary>
		internal static void ReadLicenseFile(ref Encryptor license, string folder, string name)
		{
			try
			{
				string text = ConfigKeys.ConfigKey04;
				if (folder != null)
				{
					text = folder;
				}
				if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text + name))
				{
					Encryptor candidate = new Encryptor();
					candidate.DecryptPayload(Encoding.Unicode.GetString(ReadAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text + name)), CipherKey, CipherIv);
					if (license == null)
					{
						license = candidate;
					}
					if (candidate.MachineHash > license.MachineHash)
					{
						license = candidate;
					}
				}
			}
			catch
			{
			}
		}
	}
}
