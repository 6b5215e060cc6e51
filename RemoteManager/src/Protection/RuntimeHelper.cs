/*
 * Provides static helpers that hand this assembly's path to a native library, turn encoded string
 * literals back into text, and show a lock message once. Initialize and CheckNative each do their
 * work at most once per process. Each is guarded by a static flag that is set before the native
 * call, so a call that throws is not tried again. The other files pass their literals through
 * Decode.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Protection
{
	class RuntimeHelper
	{
		/// <summary>
		/// CheckNative passes each of these the assembly path and that module's base address. It
		/// calls ABbAV2K first and falls back to h only when Rem_nat.dll cannot be found.
		/// </summary>
		[DllImport("RemoteManager_nat.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		public static extern bool h(string location, int baseAddress);

		[DllImport("Rem_nat.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		public static extern bool ABbAV2K(string location, int baseAddress);

		[DllImport("Rem_nat.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		public static extern void i(string location);

		private static bool lockShown = false;
		internal static void Initialize()
		{
			// The flag is set before calling i, so even if i throws, later calls return at once.
			if (!initialized)
			{
				initialized = true;
				i(typeof(RuntimeHelper).Assembly.Location);
			}
		}

		private static bool initialized = false;
		internal static void Configure(bool enabled)
		{
		}

		/// <summary>
		/// Each char becomes 255 minus its low byte, because the byte cast truncates. For example,
		/// 'A' (65) becomes char 190, while a char above 255 loses its high byte first.
		/// </summary>
		internal static string Invert(string text)
		{
			string result = "";
			for (int index = 0; index < text.Length; index++)
			{
				result = result + (char)(255 - (byte)text[index]);
			}

			string inverted = result;
			return inverted;
		}

		internal static string Decode(string text)
		{
			// Encoding.Unicode reads the bytes as UTF-16 little-endian, two bytes per char.
			// Malformed Base64 throws FormatException from Convert.
			byte[] bytes = Convert.FromBase64String(text);
			string decoded = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
			return decoded;
		}


		private static bool nativeChecked = false;
		internal static void ShowLockMessage()
		{
			// The flag limits the message to one showing per process, and the empty catch discards
			// any failure to display it.
			if (!lockShown)
			{
				lockShown = true;
				try
				{
					System.Windows.Forms.MessageBox.Show("", "Lock System");
				}
				catch
				{
				}
			}
		}

		internal static void CheckNative()
		{
			if (!nativeChecked)
			{
				nativeChecked = true;

				string location = typeof(RuntimeHelper).Assembly.Location.ToString();
				int baseAddress = 0;

				System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();

				// This walks the loaded modules looking for the one whose file name equals this
				// assembly's location, to get its base address.
				for (int index = 0; index < process.Modules.Count; index++)
				{
					try
					{
						if (process.Modules[index].FileName.ToString() == location.ToString())
						{
							baseAddress = process.Modules[index].BaseAddress.ToInt32();

							bool verified;
							bool fallbackVerified;

							// If both native libraries are missing, the user is told and the
							// application exits. DoEvents lets the exit request be processed.
							try
							{
								verified = ABbAV2K(location, baseAddress);
							}
							catch (DllNotFoundException)
							{
								try
								{
									fallbackVerified = h(location, baseAddress);
								}
								catch (DllNotFoundException)
								{
									try
									{
										System.Windows.Forms.MessageBox.Show(
											"Can't find native library!  Please install the  native library to your local directory or to your system(32) directory.",
											"'RemoteManager_nat.dll' not found!");
										System.Windows.Forms.Application.Exit();
										System.Windows.Forms.Application.DoEvents();
									}
									catch
									{
									}
								}
							}

							// The loop stops at the first module that matches.
							break;
						}
					}
					catch (DllNotFoundException)
					{
					}
				}
			}
		}
	}
}
