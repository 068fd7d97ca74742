/*
 * These tests check that the serial panel moves and hides the base rows and exchanges protocol,
 * BCC and Tx wait settings; the fully qualified name builds a plain base panel to compare
 * positions against.
 */
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace BradeVel.Drivers.TALVINIA_DMS.Tests
{
	public class PortSIOControlTests
	{
		PortSIOControl m_sio = new PortSIOControl();

		T Get<T>(string strName) where T : Control
		{
			return (T)m_sio.ControlGet(strName);
		}

		[Fact]
		public void LayoutMovesRowsUpAndRetitles()
		{
			//  A bare base panel still has every row where it was
			BaseClasses.EditDriver.PortSIOControl bare = new BaseClasses.EditDriver.PortSIOControl();
			// Base rows start at y 8 and sit 27 apart, so the expected tops are 62, 35 and 89.
			Assert.Equal(bare.ControlGet("udTimeout").Top, Get<Control>("udTxWait").Top);
			Assert.Equal(bare.ControlGet("udRetry").Top, Get<Control>("cbProtocolFormat").Top);
			Assert.Equal(bare.ControlGet("udTxWait").Top, Get<Control>("lbBCC").Top);
			// Station, Retry, Timeout and the ms label of Timeout are all expected to be hidden.
			foreach (string strName in new[] { "lbStation", "udStation", "lbRetry", "udRetry", "lbTimeout", "udTimeout", "lbTimeout1" })
			{
				Assert.False(Get<Control>(strName).Visible, strName);
			}
			Assert.True(Get<Control>("udTxWait").Visible);
			// The BCC check box and the Default button both end at the panel's bottom edge.
			Assert.Equal(Get<Control>("ckBCC").Bottom, m_sio.Height);
			Assert.Equal(m_sio.Height, Get<Control>("bnDefault").Bottom);

			Assert.Equal("Protocol format", Get<Control>("lbProtocolFormat").Text);
			Assert.Equal(new object[] { "Format 1", "Format 2", "Format 3" }, Get<ComboBox>("cbProtocolFormat").Items.Cast<object>());
			// The title keys are mixed case, unlike the lowercase base keys.
			Assert.False(m_sio.m_TitleTbl.ContainsKey("[sio],retry"));
			Assert.Equal("Protocol format", m_sio.m_TitleTbl["[sio],Protocol"]);
			Assert.Equal("BCC", m_sio.m_TitleTbl["[sio],BCC"]);
		}

		[Fact]
		public void ExchangeLoadsAndSavesProtocolBccAndTxWait()
		{
			DriverApi api = new DriverApi();
			// A stored "2" is expected at index 2, and BCC uses the "1"/"0" form that DDX_Check
			// reads and writes.
			api["[sio],Protocol"] = "2";
			api["[sio],BCC"] = "1";
			api["[sio],txwait"] = "30";
			m_sio.SetApi(api);
			Assert.Equal(0u, m_sio.DoDataExchange(false));
			Assert.Equal(2, Get<ComboBox>("cbProtocolFormat").SelectedIndex);
			Assert.True(Get<CheckBox>("ckBCC").Checked);
			Assert.Equal(30m, Get<NumericUpDown>("udTxWait").Value);

			Get<ComboBox>("cbProtocolFormat").SelectedIndex = 1;
			Get<CheckBox>("ckBCC").Checked = false;
			Get<NumericUpDown>("udTxWait").Value = 45;
			Assert.Equal(0u, m_sio.DoDataExchange(true));
			Assert.Equal("1", api["[sio],Protocol"]);
			Assert.Equal("0", api["[sio],BCC"]);
			Assert.Equal("45", api["[sio],txwait"]);
		}
	}
}
