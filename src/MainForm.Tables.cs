/*
 * Builds and fills the in-memory DataTables behind the programming form: device info, base
 * configuration, per-zone channel tables and scan-list member tables, then copies the stored
 * values into the form's controls. deviceInfoChange sets the static limits (zone count, progress
 * maximum, frequency bounds, key-option switches) that the other methods read, so it has to run
 * before channel defaults are computed from FREQ_MIN. Each table is built by a create method that
 * adds columns, and for the two single-record tables one empty row. The matching Init method then
 * writes defaults, and a get method pushes row 0 into the controls. Init and get methods index
 * Rows[0] or Rows[channel] directly, so the create step must come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


namespace ClientProgrammingSoftwave
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Returns true only when deviceType equals the first DEVICE_TYPE entry and freqRangeIndex
		/// is 0 to 4. In every other case it still assigns fallback values to all the static
		/// limits, so callers get usable settings even when it returns false. The fields it writes
		/// are static and shared by every MainForm instance.
		/// </summary>
		public static bool deviceInfoChange(string deviceType, int freqRangeIndex)
		{
			int i;
			bool result = true;

			// Linear search with ordinal, case-sensitive string.Equals: after the loop i is the
			// index of the first match, or DEVICE_TYPE.Length when nothing matched.
			for (i = 0; i < DEVICE_TYPE.Length; i++)
			{
				if (string.Equals(deviceType, DEVICE_TYPE[i]))
					break;
			}

			// Only index 0 has its own case, so a match at any later index lands in default
			// exactly like an unknown type.
			switch (i)
			{
				case 0:
					ZONE_SIZE = ZONE_SIZE_MAX;
					// The progress maximum grows with the zone count, four steps per zone on top
					// of a fixed 56.
					PROGRESS_MAX = 56 + ZONE_SIZE * 4;
					PublicConfig_ToolStripMenu_Visible = false;
					PublicConfig_ToolStripButton_Visible = false;
					PF1_ShortPressEnable = true;
					PF1_LongPressEnable = true;
					PF2_ShortPressEnable = true;
					PF2_LongPressEnable = true;
					P1_ShortPressEnable = true;
					P1_LongPressEnable = true;
					P2_ShortPressEnable = true;
					P2_LongPressEnable = true;
					NonstandardSubFreqEnable = true;
					break;

				// The fallback profile uses 2 zones, giving PROGRESS_MAX = 56 + 2 * 4 = 64, and
				// turns off the P1 and P2 press options that case 0 enables.
				default:
					ZONE_SIZE = 2;
					PROGRESS_MAX = 56 + ZONE_SIZE * 4;
					PublicConfig_ToolStripMenu_Visible = false;
					PublicConfig_ToolStripButton_Visible = false;
					PF1_ShortPressEnable = true;
					PF1_LongPressEnable = true;
					PF2_ShortPressEnable = true;
					PF2_LongPressEnable = true;
					P1_ShortPressEnable = false;
					P1_LongPressEnable = false;
					P2_ShortPressEnable = false;
					P2_LongPressEnable = false;
					NonstandardSubFreqEnable = true;
					result = false;
					break;
			}

			// Frequency bounds are chosen by index independently of the device type, so a valid
			// range can still be set when the type lookup failed. For example, index 2 gives 350
			// to 390.
			switch (freqRangeIndex)
			{
				case 0:
					FREQ_MIN = 136;
					FREQ_MAX = 174;
					break;
				case 1:
					FREQ_MIN = 220;
					FREQ_MAX = 250;
					break;
				case 2:
					FREQ_MIN = 350;
					FREQ_MAX = 390;
					break;
				case 3:
					FREQ_MIN = 400;
					FREQ_MAX = 480;
					break;
				case 4:
					FREQ_MIN = 450;
					FREQ_MAX = 520;
					break;
				// Out-of-range indexes, negative ones included, reuse the same 400 to 480 bounds
				// as index 3 but report failure through result.
				default:
					FREQ_MIN = 400;
					FREQ_MAX = 480;
					result = false;
					break;
			}

			return result;
		}

		/// <summary>
		/// Defines the device-info schema and adds the single row that the rest of the code
		/// addresses as Rows[0]. Calling it a second time would throw DuplicateNameException,
		/// because the column names already exist.
		/// </summary>
		private void dataTableDeviceInfoAdd()
		{
			DataColumnCollection dc = dtDeviceInfo.Columns;
			DataRow dr;

			dc.AddRange(new DataColumn[] { new DataColumn("DeviceType", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("FreqRangeIndex", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("SoftwareVersion", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("LastProgramDate", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("ProgramPassword", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("ChangePassword", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("ChangePasswordEn", typeof(bool)) });

			// A new row starts with DBNull in every column until dtDeviceInfoInit or another
			// writer fills it.
			dr = dtDeviceInfo.NewRow();
			dtDeviceInfo.Rows.Add(dr);

		}

		/// <summary>
		/// Needs the row created by dataTableDeviceInfoAdd. It leaves DeviceType and FreqRangeIndex
		/// untouched, so those must be set elsewhere before getDeviceInfo reads them.
		/// </summary>
		private void dtDeviceInfoInit()
		{
			dtDeviceInfo.Rows[0]["SoftwareVersion"] = "V2.01.01";
			// Stamps the local date at the moment of the call in yyyy-MM-dd form, for example
			// 2-digit month and day with a 4-digit year.
			dtDeviceInfo.Rows[0]["LastProgramDate"] = DateTime.Now.ToString("yyyy-MM-dd");
			dtDeviceInfo.Rows[0]["ProgramPassword"] = "";
			dtDeviceInfo.Rows[0]["ChangePassword"] = "";
			dtDeviceInfo.Rows[0]["ChangePasswordEn"] = false;
		}

		/// <summary>
		/// Copies row 0 into the device-info controls. FreqRangeIndex must hold a number that is a
		/// valid index into FREQ_RANGE: Convert.ToInt32 throws on DBNull, and an index outside the
		/// array throws IndexOutOfRangeException.
		/// </summary>
		private void getDeviceInfo()
		{
			textBox_DeviceType.Text = Convert.ToString(dtDeviceInfo.Rows[0]["DeviceType"]);
			textBox_FreqRange.Text = FREQ_RANGE[Convert.ToInt32(dtDeviceInfo.Rows[0]["FreqRangeIndex"])];
			textBox_SoftwareVersion.Text = Convert.ToString(dtDeviceInfo.Rows[0]["SoftwareVersion"]);
			textBox_LastProgramDate.Text = Convert.ToString(dtDeviceInfo.Rows[0]["LastProgramDate"]);
			textBox_ProgramPassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ProgramPassword"]);
			textBox_ChangePassword.Text = Convert.ToString(dtDeviceInfo.Rows[0]["ChangePassword"]);
			checkBox_ChangePasswordEn.Checked = Convert.ToBoolean(dtDeviceInfo.Rows[0]["ChangePasswordEn"]);

			// The change-password box and its display button are usable only while the enable
			// checkbox is ticked, and that checkbox has just been set from the table.
			textBox_ChangePassword.Enabled = checkBox_ChangePasswordEn.Checked;
			button_DisplayPassword.Enabled = checkBox_ChangePasswordEn.Checked;
		}



		/// <summary>
		/// Defines the base-configuration schema plus its single row. Most integer columns hold a
		/// selected index for the combo box of the same name, as getBaseconfigInfo shows.
		/// </summary>
		private void dataTableBaseConfigInfoAdd()
		{
			DataColumnCollection dc = dtBaseConfigInfo.Columns;
			DataRow dr;

			dc.AddRange(new DataColumn[] { new DataColumn("NoiseLevel", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("SavePowerMode", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("TOT", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("LocalID", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("VoxLevel", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("VoxDelayTime", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("OpenAlertTone", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("LowBatAlertTone", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("KeyAlertTone", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("DigitCallAlertTone", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("SMS_AlertTone", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Voicebroadcast", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("LongPressTime", typeof(int)) });
					
			// One column per press action of each programmable key. deviceInfoChange decides
			// through its static flags which of these are enabled.
			dc.AddRange(new DataColumn[] { new DataColumn("PF1_ShortPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("PF1_LongPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("PF2_ShortPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("PF2_LongPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("P1_ShortPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("P1_LongPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("P2_ShortPress", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("P2_LongPress", typeof(int)) });
			
			dc.AddRange(new DataColumn[] { new DataColumn("LanguageDisplay", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("BacklightLevel", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("BacklightTime", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("LockKeyTime", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("RemoteMoniTime", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("ScanListSelect", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("FreqDisplay", typeof(bool)) });
			dc.AddRange(new DataColumn[] { new DataColumn("CallHangTime", typeof(int)) });

			dr = dtBaseConfigInfo.NewRow();
			dtBaseConfigInfo.Rows.Add(dr);

		}

		/// <summary>
		/// Writes the factory defaults into row 0. Most match the fallback indexes used in
		/// getBaseconfigInfo, but VoxLevel defaults to 4 while its fallback there is 0.
		/// ScanListSelect is set here but is not copied to a control by getBaseconfigInfo.
		/// </summary>
		private void dtBaseConfigInfoInit()
		{
			dtBaseConfigInfo.Rows[0]["NoiseLevel"] = 3;
			dtBaseConfigInfo.Rows[0]["SavePowerMode"] = 2;
			dtBaseConfigInfo.Rows[0]["TOT"] = 6;
			dtBaseConfigInfo.Rows[0]["LocalID"] = "1";
			dtBaseConfigInfo.Rows[0]["VoxLevel"] = 4;
			dtBaseConfigInfo.Rows[0]["VoxDelayTime"] = 2;
			dtBaseConfigInfo.Rows[0]["OpenAlertTone"] = 1;
			dtBaseConfigInfo.Rows[0]["LowBatAlertTone"] = 1;
			dtBaseConfigInfo.Rows[0]["KeyAlertTone"] = 1;
			dtBaseConfigInfo.Rows[0]["DigitCallAlertTone"] = 1;
			dtBaseConfigInfo.Rows[0]["SMS_AlertTone"] = 1;
			dtBaseConfigInfo.Rows[0]["Voicebroadcast"] = 1;
			dtBaseConfigInfo.Rows[0]["LongPressTime"] = 1;
			
			dtBaseConfigInfo.Rows[0]["PF1_ShortPress"] = 0;
			dtBaseConfigInfo.Rows[0]["PF1_LongPress"] = 0;
			dtBaseConfigInfo.Rows[0]["PF2_ShortPress"] = 0;
			dtBaseConfigInfo.Rows[0]["PF2_LongPress"] = 0;
			dtBaseConfigInfo.Rows[0]["P1_ShortPress"] = 0;
			dtBaseConfigInfo.Rows[0]["P1_LongPress"] = 0;
			dtBaseConfigInfo.Rows[0]["P2_ShortPress"] = 0;
			dtBaseConfigInfo.Rows[0]["P2_LongPress"] = 0;
						
			dtBaseConfigInfo.Rows[0]["LanguageDisplay"] = 0;
			dtBaseConfigInfo.Rows[0]["BacklightLevel"] = 3;
			dtBaseConfigInfo.Rows[0]["BacklightTime"] = 0;
			
			dtBaseConfigInfo.Rows[0]["LockKeyTime"] = 0;		
			dtBaseConfigInfo.Rows[0]["RemoteMoniTime"] = 0;
			dtBaseConfigInfo.Rows[0]["ScanListSelect"] = 0;
			dtBaseConfigInfo.Rows[0]["FreqDisplay"] = true;
			dtBaseConfigInfo.Rows[0]["CallHangTime"] = 3;			
		}

		/// <summary>
		/// Loads each stored index into its combo box. A value below Items.Count is selected as is.
		/// Otherwise a fixed fallback index is selected and written back to the table, so the table
		/// and the screen agree afterwards. For example, a stored TOT of 20 with 10 items selects 6
		/// and stores 6. Only the upper bound is checked: a stored -1 clears the selection. Every
		/// value must already be a number, because Convert.ToInt32 throws on DBNull, and each
		/// fallback index must exist in its combo box or the assignment throws.
		/// </summary>
		private void getBaseconfigInfo()
		{
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["NoiseLevel"]) < comboBox_NoiseLevel.Items.Count)		
				comboBox_NoiseLevel.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["NoiseLevel"]);
			else
			{
				// Reading SelectedIndex back, instead of storing the literal again, keeps the
				// table equal to whatever the control actually accepted.
				comboBox_NoiseLevel.SelectedIndex = 3;
				dtBaseConfigInfo.Rows[0]["NoiseLevel"] = comboBox_NoiseLevel.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["SavePowerMode"]) < comboBox_SavePowerMode.Items.Count)
				comboBox_SavePowerMode.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["SavePowerMode"]);
			else
			{
				comboBox_SavePowerMode.SelectedIndex = 2;
				dtBaseConfigInfo.Rows[0]["SavePowerMode"] = comboBox_SavePowerMode.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["TOT"]) < comboBox_TOT.Items.Count)
				comboBox_TOT.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["TOT"]);
			else
			{
				comboBox_TOT.SelectedIndex = 6;
				dtBaseConfigInfo.Rows[0]["TOT"] = comboBox_TOT.SelectedIndex;
			}
			
			// LocalID is a free-text string and is shown without any range check or fallback.
			textBox_LocalID.Text = Convert.ToString(dtBaseConfigInfo.Rows[0]["LocalID"]);
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["VoxLevel"]) < comboBox_VoxLevel.Items.Count)
				comboBox_VoxLevel.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["VoxLevel"]);
			else
			{
				// VoxLevel is the one field whose fallback, 0, differs from its Init default of 4.
				comboBox_VoxLevel.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["VoxLevel"] = comboBox_VoxLevel.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["VoxDelayTime"]) < comboBox_VoxDelayTime.Items.Count)
				comboBox_VoxDelayTime.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["VoxDelayTime"]);
			else
			{
				comboBox_VoxDelayTime.SelectedIndex = 2;
				dtBaseConfigInfo.Rows[0]["VoxDelayTime"] = comboBox_VoxDelayTime.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["OpenAlertTone"]) < comboBox_OpenAlertTone.Items.Count)
				comboBox_OpenAlertTone.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["OpenAlertTone"]);
			else
			{
				comboBox_OpenAlertTone.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["OpenAlertTone"] = comboBox_OpenAlertTone.SelectedIndex;
			}

    		if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LowBatAlertTone"]) < comboBox_LowBatAlertTone.Items.Count)
    			comboBox_LowBatAlertTone.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LowBatAlertTone"]);
    		else
    		{
    			comboBox_LowBatAlertTone.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["LowBatAlertTone"] = comboBox_LowBatAlertTone.SelectedIndex;
    		}
    			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["KeyAlertTone"]) < comboBox_KeyAlertTone.Items.Count)
				comboBox_KeyAlertTone.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["KeyAlertTone"]);
			else
			{
				comboBox_KeyAlertTone.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["KeyAlertTone"] = comboBox_KeyAlertTone.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["DigitCallAlertTone"]) < comboBox_DigitCallAlertTone.Items.Count)
				comboBox_DigitCallAlertTone.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["DigitCallAlertTone"]);
			else
			{
				comboBox_DigitCallAlertTone.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["DigitCallAlertTone"] = comboBox_DigitCallAlertTone.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["SMS_AlertTone"]) < comboBox_SMS_AlertTone.Items.Count)
				comboBox_SMS_AlertTone.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["SMS_AlertTone"]);
			else
			{
				comboBox_SMS_AlertTone.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["SMS_AlertTone"] = comboBox_SMS_AlertTone.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["Voicebroadcast"]) < comboBox_Voicebroadcast.Items.Count)
				comboBox_Voicebroadcast.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["Voicebroadcast"]);
			else
			{
				comboBox_Voicebroadcast.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["Voicebroadcast"] = comboBox_Voicebroadcast.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LongPressTime"]) < comboBox_LongPressTime.Items.Count)
				comboBox_LongPressTime.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LongPressTime"]);
			else
			{
				comboBox_LongPressTime.SelectedIndex = 1;
				dtBaseConfigInfo.Rows[0]["LongPressTime"] = comboBox_LongPressTime.SelectedIndex;
			}
			
			// The eight key-action combos all fall back to index 0, the same value
			// dtBaseConfigInfoInit writes.
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF1_ShortPress"]) < comboBox_PF1_ShortPress.Items.Count)
				comboBox_PF1_ShortPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF1_ShortPress"]);
			else
			{
				comboBox_PF1_ShortPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["PF1_ShortPress"] = comboBox_PF1_ShortPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF1_LongPress"]) < comboBox_PF1_LongPress.Items.Count)
				comboBox_PF1_LongPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF1_LongPress"]);
			else
			{
				comboBox_PF1_LongPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["PF1_LongPress"] = comboBox_PF1_LongPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF2_ShortPress"]) < comboBox_PF2_ShortPress.Items.Count)
				comboBox_PF2_ShortPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF2_ShortPress"]);
			else
			{
				comboBox_PF2_ShortPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["PF2_ShortPress"] = comboBox_PF2_ShortPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF2_LongPress"]) < comboBox_PF2_LongPress.Items.Count)
				comboBox_PF2_LongPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["PF2_LongPress"]);
			else
			{
				comboBox_PF2_LongPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["PF2_LongPress"] = comboBox_PF2_LongPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P1_ShortPress"]) < comboBox_P1_ShortPress.Items.Count)
				comboBox_P1_ShortPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P1_ShortPress"]);
			else
			{
				comboBox_P1_ShortPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["P1_ShortPress"] = comboBox_P1_ShortPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P1_LongPress"]) < comboBox_P1_LongPress.Items.Count)
				comboBox_P1_LongPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P1_LongPress"]);
			else
			{
				comboBox_P1_LongPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["P1_LongPress"] = comboBox_P1_LongPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P2_ShortPress"]) < comboBox_P2_ShortPress.Items.Count)
				comboBox_P2_ShortPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P2_ShortPress"]);
			else
			{
				comboBox_P2_ShortPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["P2_ShortPress"] = comboBox_P2_ShortPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P2_LongPress"]) < comboBox_P2_LongPress.Items.Count)
				comboBox_P2_LongPress.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["P2_LongPress"]);
			else
			{
				comboBox_P2_LongPress.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["P2_LongPress"] = comboBox_P2_LongPress.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LanguageDisplay"]) < comboBox_LanguageDisplay.Items.Count)
				comboBox_LanguageDisplay.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LanguageDisplay"]);
			else
			{
				comboBox_LanguageDisplay.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["LanguageDisplay"] = comboBox_LanguageDisplay.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["BacklightLevel"]) < comboBox_BacklightLevel.Items.Count)
				comboBox_BacklightLevel.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["BacklightLevel"]);
			else
			{
				comboBox_BacklightLevel.SelectedIndex = 3;
				dtBaseConfigInfo.Rows[0]["BacklightLevel"] = comboBox_BacklightLevel.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["BacklightTime"]) < comboBox_BacklightTime.Items.Count)
				comboBox_BacklightTime.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["BacklightTime"]);
			else
			{
				comboBox_BacklightTime.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["BacklightTime"] = comboBox_BacklightTime.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LockKeyTime"]) < comboBox_LockKeyTime.Items.Count)
				comboBox_LockKeyTime.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["LockKeyTime"]);
			else
			{
				comboBox_LockKeyTime.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["LockKeyTime"] = comboBox_LockKeyTime.SelectedIndex;
			}
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["RemoteMoniTime"]) < comboBox_RemoteMoniTime.Items.Count)
				comboBox_RemoteMoniTime.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["RemoteMoniTime"]);
			else
			{
				comboBox_RemoteMoniTime.SelectedIndex = 0;
				dtBaseConfigInfo.Rows[0]["RemoteMoniTime"] = comboBox_RemoteMoniTime.SelectedIndex;
			}
			
			// FreqDisplay is a boolean copied straight to the checkbox with no fallback; DBNull
			// here would make Convert.ToBoolean throw.
			checkBox_FreqDisplay.Checked = Convert.ToBoolean(dtBaseConfigInfo.Rows[0]["FreqDisplay"]);
			
			if (Convert.ToInt32(dtBaseConfigInfo.Rows[0]["CallHangTime"]) < comboBox_CallHangTime.Items.Count)
				comboBox_CallHangTime.SelectedIndex = Convert.ToInt32(dtBaseConfigInfo.Rows[0]["CallHangTime"]);
			else
			{
				// The CallHangTime fallback of 3 matches its Init default.
				comboBox_CallHangTime.SelectedIndex = 3;
				dtBaseConfigInfo.Rows[0]["CallHangTime"] = comboBox_CallHangTime.SelectedIndex;
			}
		}


		/// <summary>
		/// Appends a new, row-less table of zone and channel number pairs. Its position in
		/// listScanListMember is the order in which this method was called.
		/// </summary>
		private void listScanListMemberDataTableAdd()
		{
			DataTable table = new DataTable();
			DataColumnCollection dc = table.Columns;

			dc.AddRange(new DataColumn[] { new DataColumn("Zone", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Channel", typeof(int)) });

			listScanListMember.Add(table);
		}


		/// <summary>
		/// Returns the index of the first element exactly equal to str using ordinal string
		/// comparison. It returns -1 when the list is empty or has no match. With duplicates, the
		/// earliest position wins.
		/// </summary>
		private int findStringIndex(List<String> list, string str)
		{
			int i;

			for (i = 0; i < list.Count; i++)
			{
				if (str == list[i])
					return i;
			}
			return -1;
		}




		/// <summary>
		/// Appends a new channel table with columns only. Rows must be added before
		/// listChannelInfoInit addresses them. Frequencies and sub-tone codes are kept as strings,
		/// while modes and levels are integer indexes.
		/// </summary>
		private void listChannelInfoDataTableAdd()
		{
			DataTable table = new DataTable();

			DataColumnCollection dc = table.Columns;
			dc.AddRange(new DataColumn[] { new DataColumn("RxFreq", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("TxFreq", typeof(string)) });

			dc.AddRange(new DataColumn[] { new DataColumn("WorkMode", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("PowerLevel", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("TxLimit", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Rx_CC", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Tx_CC", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("TxLinkman", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("RxGroupList", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("VoiceEncryptEnable", typeof(bool)) });
			dc.AddRange(new DataColumn[] { new DataColumn("VoiceEncrypt", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("SlotSelect", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("TDMA", typeof(bool)) });

			dc.AddRange(new DataColumn[] { new DataColumn("RxSubType", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Rx_CTCSS", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Rx_DCS", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("TxSubType", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Tx_CTCSS", typeof(string)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Tx_DCS", typeof(string)) });

			dc.AddRange(new DataColumn[] { new DataColumn("BandWidth", typeof(int)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Compand", typeof(bool)) });
			dc.AddRange(new DataColumn[] { new DataColumn("Emphasize", typeof(bool)) });
			dc.AddRange(new DataColumn[] { new DataColumn("OnlyRx", typeof(bool)) });
			dc.AddRange(new DataColumn[] { new DataColumn("SameFreqRepeat", typeof(bool)) });

			listChannelInfo.Add(table);
		}

		/// <summary>
		/// Fills one existing row with channel defaults. zone must index an existing table in
		/// listChannelInfo and channel an existing row in it, or the indexers throw.
		/// </summary>
		private void listChannelInfoInit(int zone, int channel)
		{
			// Places the default channel one 0.025 step above the current lower band edge, so
			// deviceInfoChange must already have set FREQ_MIN. For example, FREQ_MIN 400 gives
			// 400.025.
			double rxFreq = FREQ_MIN + 0.025;


			// F5 keeps five decimals, turning 400.025 into "400.02500". String.Format uses the
			// current culture, so the decimal separator follows the system settings.
			listChannelInfo[zone].Rows[channel]["RxFreq"] = String.Format("{0:F5}", rxFreq);	
			// Transmit starts on the same frequency as receive.
			listChannelInfo[zone].Rows[channel]["TxFreq"] = String.Format("{0:F5}", rxFreq);	
			listChannelInfo[zone].Rows[channel]["WorkMode"] = 1;
			listChannelInfo[zone].Rows[channel]["PowerLevel"] = 1;
			listChannelInfo[zone].Rows[channel]["TxLimit"] = 0;
			listChannelInfo[zone].Rows[channel]["Rx_CC"] = 1;
			listChannelInfo[zone].Rows[channel]["Tx_CC"] = 1;
			listChannelInfo[zone].Rows[channel]["TxLinkman"] = 1;
			listChannelInfo[zone].Rows[channel]["RxGroupList"] = 1;
			listChannelInfo[zone].Rows[channel]["VoiceEncryptEnable"] = false;
			listChannelInfo[zone].Rows[channel]["VoiceEncrypt"] = 0;
			listChannelInfo[zone].Rows[channel]["SlotSelect"] = 0;
			listChannelInfo[zone].Rows[channel]["TDMA"] = false;

			// Both sub-tone types start at 0. The CTCSS and DCS strings still get valid-looking
			// defaults so they are not DBNull if the type is switched later.
			listChannelInfo[zone].Rows[channel]["RxSubType"] = 0;
			listChannelInfo[zone].Rows[channel]["Rx_CTCSS"] = "63.0";
			listChannelInfo[zone].Rows[channel]["Rx_DCS"] = "017";
			listChannelInfo[zone].Rows[channel]["TxSubType"] = 0;
			listChannelInfo[zone].Rows[channel]["Tx_CTCSS"] = "63.0";
			listChannelInfo[zone].Rows[channel]["Tx_DCS"] = "017";

			// The remaining flags default to off, and BandWidth is stored as index 1 like the
			// other combo-style columns.
			listChannelInfo[zone].Rows[channel]["BandWidth"] = 1;
			listChannelInfo[zone].Rows[channel]["Compand"] = false;
			listChannelInfo[zone].Rows[channel]["Emphasize"] = false;
			listChannelInfo[zone].Rows[channel]["OnlyRx"] = false;
			listChannelInfo[zone].Rows[channel]["SameFreqRepeat"] = false;
		}
	}

}
