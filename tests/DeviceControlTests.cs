/*
 * Each test builds the device panel the way the host does, then checks what a load shows and
 * writes back, and what a save stores or refuses, all depending on the group name passed in.
 */
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace BradeVel.Drivers.TALVINIA_DMS.Tests
{
	public class DeviceControlTests
	{
		DriverApi m_api = new DriverApi();

		//  As the host joins the panel: api and group, ControlInitialize, then the exchange
		DeviceControl Open(string strGroup, string strAddress)
		{
			// The address is stored before the panel exists, so the later load exchange reads it.
			m_api["dev,address"] = strAddress;
			DeviceControl device = new DeviceControl();
			device.SetApi(m_api, strGroup);
			device.ControlInitialize(strGroup, 0, strAddress);
			return device;
		}

		static string Shown(DeviceControl device)
		{
			return device.ControlGet("ComboDeviceType").Text + "|" + device.ControlGet("EditAddress").Text;
		}

		[Fact]
		public void SetUpOffersDmOnlyToDeviceGroups()
		{
			ComboBox comboDeviceType = (ComboBox)Open("guiworddevice", "DM100").ControlGet("ComboDeviceType");
			Assert.Equal(new object[] { "DM" }, comboDeviceType.Items.Cast<object>());
			Assert.True(comboDeviceType.Enabled);
			// A string-device group is expected to refuse the load with uint.MaxValue.
			Assert.Equal(uint.MaxValue, Open("guistringdevice", "DM100").DoDataExchange(false));
		}

		/// <summary>
		/// In a bit group "DM100" lacks its ".bit" part, so the expected result is the default
		/// item, type 0, address 0, bit 0, shown as DM|0.0 and stored as DM0.0.
		/// </summary>
		[Theory]
		[InlineData("guiworddevice", "DM100", "DM|100", "DM100")]
		[InlineData("guibitdevice", "DM100.5", "DM|100.5", "DM100.5")]
		[InlineData("guiworddevice", "", "DM|0", "DM0")]
		[InlineData("guibitdevice", "DM100", "DM|0.0", "DM0.0")]
		public void LoadShowsStoredAddressOrGroupDefault(string strGroup, string strStored, string strShown, string strAfter)
		{
			DeviceControl device = Open(strGroup, strStored);
			Assert.Equal(0u, device.DoDataExchange(false));
			Assert.Equal(strShown, Shown(device));
			Assert.Equal(strAfter, m_api["dev,address"]);
		}

		[Theory]
		[InlineData("guiworddevice", "250", "DM250")]
		[InlineData("guibitdevice", "250.3", "DM250.3")]
		[InlineData("guiworddevice", "", null)]
		[InlineData("guibitdevice", "250", null)]
		public void SaveStoresTypedAddressOrRefusesIt(string strGroup, string strTyped, string strStored)
		{
			DeviceControl device = Open(strGroup, "DM100.1");
			device.DoDataExchange(false);
			device.ControlGet("EditAddress").Text = strTyped;
			// Clearing the key shows a refused save: the value stays null instead of DM100.1.
			m_api["dev,address"] = null;
			Assert.Equal(strStored == null, device.DoDataExchange(true) != 0);
			Assert.Equal(strStored, m_api["dev,address"]);
		}
	}
}
