/*
 * Extends TextBox and ComboBox controls at design time with three properties: a cue banner text, a
 * balloon text and a ValidationRule, each kept in its own Hashtable keyed by control. At run time
 * the setters subscribe to HandleCreated and Validating. Once a control's window exists, the cue
 * banner is sent to its edit window. When a NotEmpty control is left blank on a new enough Windows
 * NT, the balloon text is shown as a warning tip and validation is cancelled. ComboBoxes are
 * handled through their inner edit window, found with GetComboBoxInfo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ControlLibrary
{
    [ProvideProperty("CueBanner", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("BalloonText", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("ValidationRule", typeof(System.Windows.Forms.Control))]
    [DefaultProperty("BalloonTitle")]
	[ToolboxItem(true), ToolboxBitmap(typeof(CueBannerProvider), "Resources.BALLOON.BMP")]
	public class CueBannerProvider : System.ComponentModel.Component, IExtenderProvider
    {
        /// <summary>
        /// Derived message ids: EM_SETCUEBANNER is 0x1501, EM_SHOWBALLOONTIP 0x1503 and
        /// EM_HIDEBALLOONTIP 0x1504.
        /// </summary>
        private const int ECM_FIRST = 0x1500;
        private const int EM_SETCUEBANNER = (ECM_FIRST + 1);
        private const int EM_SHOWBALLOONTIP = (ECM_FIRST + 3);
        private const int EM_HIDEBALLOONTIP = (ECM_FIRST + 4);
        /// <summary>
        /// The lParam string is marshalled as a UTF-16 string (LPWStr).
        /// </summary>
        [DllImport("User32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SendMessageA(IntPtr hWnd, uint Msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)]string lParam);

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        /// <summary>
        /// Field order mirrors the native layout that GetComboBoxInfo fills; cbSize must hold the
        /// marshalled size before the call.
        /// </summary>
        private struct COMBOBOXINFO
        {
            public int cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }

        /// <summary>
        /// The EDITBALLOONTIP structure contains information about an edit control balloon tip.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct EDITBALLOONTIP
        {
            /// <summary>
            /// Filled from Marshal.SizeOf before sending, so the receiver can check the structure
            /// size.
            /// </summary>
            public int cbStruct;
            public string pszTitle;
            public string pszText;
            public int ttiIcon;  // From TooltipIcon constants
        }

        [DllImport("User32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref COMBOBOXINFO pcbi);

        private IntPtr GetControlHandle(System.Windows.Forms.Control ctl)
        {
            if (ctl is System.Windows.Forms.ComboBox) // Comparing with is (Polymorph and no extra allocation).
            {
                COMBOBOXINFO info = new COMBOBOXINFO();
                info.cbSize = Marshal.SizeOf(typeof(COMBOBOXINFO));
                GetComboBoxInfo(((System.Windows.Forms.ComboBox)ctl).Handle, ref info);
                return info.hwndItem; // returns the edit control of the combobox
            }
            else
                return ctl.Handle;
        }
        [DllImport("User32", SetLastError = true)]
        private static extern int SendMessage(IntPtr hWnd,
           int Msg, int wParam, IntPtr lParam);

        #region Member Variables
        /// <summary>
        /// Hashtable with holds the controls with their associated cue banner.
        /// </summary>
        private Hashtable m_controlsCue = new Hashtable();
        private Hashtable m_controlsBalloon = new Hashtable();
		private Hashtable m_controlsValidationRule = new Hashtable();
		/// <summary>
		/// Title used for every balloon shown from OnValidating; exposed through BalloonTitle.
		/// </summary>
		private string m_balloonTitle = "Feldprüfung";
		#endregion
		#region Constructor
		public CueBannerProvider()
		{
        }
        #endregion

		#region GUI Surface
		public string BalloonTitle
		{
			get{return m_balloonTitle;}
			set{m_balloonTitle = value;}
		}
		#endregion
		#region Constructors
		public CueBannerProvider(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		#endregion

		#region Public Methods
		public bool CanExtend(object extendee)
		{
            // Only TextBox and ComboBox instances receive the three extender properties in the
            // designer.
            if (extendee is System.Windows.Forms.TextBox || extendee is System.Windows.Forms.ComboBox)
                return true;
            return false;
		}

		[ExtenderProvidedProperty]
		public string GetCueBanner(System.Windows.Forms.Control ctl)
		{
			// A missing key gives null from the Hashtable, which is reported as an empty string.
			string cuetext = (string)m_controlsCue[ctl];
			if (cuetext != null)
				return cuetext;
			else
				return String.Empty;
		}

		[ExtenderProvidedProperty]
        public void SetCueBanner(System.Windows.Forms.Control ctl, string value)
        {
            if (!this.DesignMode) // Attatch the HandleCreated event only to controls in Run Mode.
            {
                // Each call adds another subscription. The cue text is read only when the handle
                // is created, so a value set after the handle exists is not sent until the handle
                // is created again.
                ctl.HandleCreated += new System.EventHandler(this.OnHandleCreated);
            }

            if (m_controlsCue.ContainsKey(ctl))
                m_controlsCue.Remove(ctl);
            // An empty value leaves the control without an entry, so GetCueBanner returns an empty
            // string and OnHandleCreated sends nothing.
            if (value.Length > 0)
                m_controlsCue.Add(ctl, value);
        }

		[ExtenderProvidedProperty]
		public string GetBalloonText(System.Windows.Forms.Control ctl)
		{
			string cuetext = (string)m_controlsBalloon[ctl];
			if (cuetext != null)
				return cuetext;
			else
				return String.Empty;
		}

		[ExtenderProvidedProperty]
		public void SetBalloonText(System.Windows.Forms.Control ctl, string value)
		{
			if (m_controlsBalloon.ContainsKey(ctl)) 
				m_controlsBalloon.Remove(ctl);
			if (value.Length > 0)
				m_controlsBalloon.Add(ctl, value);
		}

		[ExtenderProvidedProperty]
		public ValidationRule GetValidationRule(System.Windows.Forms.Control ctl)
		{
			// Controls with no stored rule report ValidationRule.None.
			if (m_controlsValidationRule[ctl] != null)
				return (ValidationRule)m_controlsValidationRule[ctl];
			else
				return ValidationRule.None;
		}

		[ExtenderProvidedProperty]
		public void SetValidationRule(System.Windows.Forms.Control ctl, ValidationRule value)
		{
			if (!this.DesignMode) // Attach the Validating event only to controls in Run Mode.
			{
				ctl.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
			}

			if (m_controlsValidationRule.ContainsKey(ctl)) 
				m_controlsValidationRule.Remove(ctl);
			// Unlike the text setters, the rule is stored even when it is None.
			m_controlsValidationRule.Add(ctl, value);
		}

		public void ShowBalloonTip(System.Windows.Forms.Control ctl, String title,
			String message, TooltipIcon icon)
		{
			IntPtr nCtlHandle = GetControlHandle(ctl);
			EDITBALLOONTIP tt = new EDITBALLOONTIP();
            // The structure size does not depend on the string values, so it can be taken before
            // they are set.
            tt.cbStruct = Marshal.SizeOf(tt);
            tt.pszText = message;
			tt.pszTitle = title;
			tt.ttiIcon = (int)icon;
			IntPtr nTooltip = Marshal.AllocHGlobal(Marshal.SizeOf(tt));
			// Copies the structure to unmanaged memory, allocating native copies of both strings.
			Marshal.StructureToPtr(tt, nTooltip, false);
            SendMessage(nCtlHandle, EM_SHOWBALLOONTIP, 0, nTooltip);
            // DestroyStructure frees those string copies and must run before FreeHGlobal releases
            // the block pointing to them; SendMessage is synchronous, so the tip has already read
            // them.
            Marshal.DestroyStructure(nTooltip, typeof(EDITBALLOONTIP));
            Marshal.FreeHGlobal(nTooltip);
    	}

		public void HideBalloonTip(System.Windows.Forms.Control ctl)
		{
			IntPtr nCtlHandle = GetControlHandle(ctl);
			SendMessage(nCtlHandle, EM_HIDEBALLOONTIP, 0, IntPtr.Zero );
		}
        #endregion
        #region Protected Methods
        /// <summary>
        /// Method is called when the Window Handle of the edit_control is sucessfully created
        /// </summary>
        private void OnHandleCreated(object sender, System.EventArgs e)
        {
            // Controls without a cue text are skipped.
            if (m_controlsCue[(System.Windows.Forms.Control)sender] == null) return;
            string m_Hint = m_controlsCue[(System.Windows.Forms.Control)sender].ToString();
            SendMessageA(GetControlHandle((System.Windows.Forms.Control)sender), EM_SETCUEBANNER, 0, m_Hint);
        }
		private void OnValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_controlsValidationRule[(System.Windows.Forms.Control)sender] == null) return;
			// Only NotEmpty with text that is empty after trimming triggers the balloon; any other
			// rule lets validation pass.
			if((ValidationRule)m_controlsValidationRule[(System.Windows.Forms.Control)sender] == ValidationRule.NotEmpty &&
				((System.Windows.Forms.Control)sender).Text.Trim().Length == 0 && 
				System.Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// && binds before ||, so versions 5.1 and later 5.x pass, as does every major
				// version above 5, but 5.0 does not.
				if(System.Environment.OSVersion.Version.Major == 5 &&
					System.Environment.OSVersion.Version.Minor > 0 ||
					System.Environment.OSVersion.Version.Major > 5)
				{
					// Without balloon text the method returns before setting Cancel, so an empty
					// NotEmpty field still passes.
					if (m_controlsBalloon[(System.Windows.Forms.Control)sender] == null) return;
					string m_Ballon = m_controlsBalloon[(System.Windows.Forms.Control)sender].ToString();
					ShowBalloonTip((System.Windows.Forms.Control)sender, m_balloonTitle, m_Ballon, TooltipIcon.Warning);
					// Cancelling Validating keeps focus on the control until text is entered.
					e.Cancel = true;
				}
			}
		}
		#endregion
	}
}
