// Stand-in for the editor's driver base library (BradeVel.BaseClasses.EditDriver), which is not in
// this repository: what both driver panels share.
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverControl : UserControl
	{
		protected DriverApi m_api;

		//  Finds a child control by name, the driver's own included
		public Control ControlGet(string strName)
		{
			return Controls[strName];
		}

		public void ControlShow(string strName, bool bShow)
		{
			ControlGet(strName).Visible = bShow;
		}
	}
}
