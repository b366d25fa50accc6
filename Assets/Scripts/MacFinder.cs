using System.Collections.Generic;
using System.Net.NetworkInformation;

public class MacFinder
{
	// The hardware addresses of this machine's network interfaces, upper-case hex
	public static string[] GetMacAddress()
	{
		List<string> addresses = new List<string>();
		foreach(NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
		{
			string address = adapter.GetPhysicalAddress().ToString();
			if(address != string.Empty)
				addresses.Add(address);
		}
		return addresses.ToArray();
	}
}
