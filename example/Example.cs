// Example host: plays the HMI screen editor's part for the TALVINIA DMS driver's two panels. It is
// not the editor; it only hands the panels their settings, shows them and prints what they save.
using System;
using System.Collections;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.TALVINIA_DMS.Example
{
	/// <summary>
	/// Main reads settings from the command line into a DriverApi and loads them into the device
	/// and serial panels. It shows both panels in a form, and on OK saves them back and prints
	/// every setting sorted by key. The first argument is the group; the rest are key=value pairs.
	/// </summary>
	static class Program
	{
		//  Example.exe GROUP [key=value ...]
		[STAThread]
		static void Main(string[] astrArg)
		{
			DriverApi api = new DriverApi();
			for (int i = 1; i < astrArg.Length; i++)
			{
				// Each pair splits at its first '=', so "dev,address=DM100" stores "DM100" under
				// "dev,address".
				int iEqual = astrArg[i].IndexOf('=');
				api[astrArg[i].Substring(0, iEqual)] = astrArg[i].Substring(iEqual + 1);
			}
			DeviceControl device = new DeviceControl();
			device.SetApi(api, astrArg[0]);
			// Convert.ToUInt16 turns a missing "dev,model" (null) into model 0.
			device.ControlInitialize(astrArg[0], Convert.ToUInt16(api["dev,model"]), (string)api["dev,address"]);
			PortSIOControl sio = new PortSIOControl();
			sio.SetApi(api);
			sio.DoDataExchange(false);

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			// The device panel is shown only when loading it does not return uint.MaxValue.
			if (device.DoDataExchange(false) == uint.MaxValue)
			{
				Console.WriteLine("The group {0} offers no device type.", astrArg[0]);
			}
			else
			{
				panel.Controls.Add(device);
			}
			panel.Controls.Add(sio);
			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			panel.Controls.Add(buttonOK);
			Form form = new Form();
			form.Text = "TALVINIA DMS";
			form.ClientSize = new System.Drawing.Size(sio.Width + 20, device.Height + sio.Height + 50);
			form.Controls.Add(panel);
			buttonOK.Click += delegate
			{
				// An unshown device panel is skipped; a nonzero save result leaves the form open
				// and prints nothing.
				if (device.Parent != null && device.DoDataExchange(true) != 0)
				{
					Console.WriteLine("The device panel refuses its address.");
					return;
				}
				sio.DoDataExchange(true);
				ArrayList aKey = new ArrayList(api.Keys);
				aKey.Sort();
				foreach (string strKey in aKey)
				{
					// Keys found in the serial panel's title table also print their caption in
					// parentheses.
					Console.WriteLine("{0}={1}{2}", strKey, api[strKey], sio.m_TitleTbl.ContainsKey(strKey) ? "  (" + sio.m_TitleTbl[strKey] + ")" : "");
				}
				form.Close();
			};
			Application.Run(form);
		}
	}
}
