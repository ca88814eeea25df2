/*
 * Collects three Linux machine identifiers from procfs, sysfs and the network stack. The CPU
 * string comes from /proc/cpuinfo and the disk serial from /sys/block. The MAC comes from the
 * first usable interface. Each method returns an empty string when its source is absent or yields
 * nothing.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;

namespace DraraRia.Common
{
	/// <summary>
	/// 读取本机的硬件信息：CPU、硬盘和网卡。
	/// </summary>
	public class HardwareInfo
	{
		/// <summary>
		/// CPU 标识：/proc/cpuinfo 中第一个处理器的厂商、型号和版本
		/// </summary>
		public string GetCpuID()
		{
			// The key names cover both x86 style and ARM style cpuinfo entries.
			string[] keys = new string[] { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU variant", "CPU part", "CPU revision" };
			StringBuilder cpuID = new StringBuilder();
			if (!File.Exists("/proc/cpuinfo"))
			{
				return "";
			}
			foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
			{
				// A blank line after something was collected marks the end of the first processor
				// block, so later cores are ignored.
				if (line.Trim() == "" && cpuID.Length > 0)
				{
					break;
				}
				int pos = line.IndexOf(':');
				if (pos > 0 && Array.IndexOf(keys, line.Substring(0, pos).Trim()) != -1)
				{
					// Values are joined with no separator, with "0x" removed and letters
					// uppercased. For example, "CPU implementer : 0x41" contributes "41".
					cpuID.Append(line.Substring(pos + 1).Trim().Replace("0x", "").ToUpper());
				}
			}
			return cpuID.ToString();
		}

		/// <summary>
		/// 硬盘序列号：/sys/block 下第一块有序列号的硬盘
		/// </summary>
		public string GetHardDiskID()
		{
			if (!Directory.Exists("/sys/block"))
			{
				return "";
			}
			foreach (string disk in Directory.GetDirectories("/sys/block"))
			{
				// For each disk these paths are tried in this order; the first non-empty value
				// wins.
				foreach (string serialFile in new string[] { disk + "/device/serial", disk + "/serial", disk + "/device/wwid" })
				{
					if (File.Exists(serialFile))
					{
						string serial = File.ReadAllText(serialFile).Trim();
						if (serial != "")
						{
							return serial;
						}
					}
				}
			}
			return "";
		}

		/// <summary>
		/// 第一块非回环网卡的物理地址
		/// </summary>
		public string GetMacAddress()
		{
			foreach (NetworkInterface nowInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (nowInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				{
					continue;
				}
				string mac = nowInterface.GetPhysicalAddress().ToString();
				// Addresses that are empty or all zeros are skipped.
				if (mac != "" && mac.Trim('0') != "")
				{
					return mac.ToUpper();
				}
			}
			return "";
		}
	}
}
