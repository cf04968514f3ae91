/*
 * Filters the messages that this thread's WinForms message loop handles and passes keyboard and
 * mouse messages on to registered keyboard and mouse sub-hooks. GetCurrent lazily creates one
 * shared instance. InstallDerived and UninstallDerived add it as an application message filter and
 * remove it again, and removing the last sub-hook calls Uninstall. PreFilterMessage first offers
 * the raw message to this hook's own raw event. It then sends key messages, translated to Keys
 * with modifiers and a character, or mouse messages to each enabled sub-hook in list order,
 * stopping at the first one that handles the message. The InstallHook overloads keep that order:
 * app-scope hooks first and control-scope hooks last.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	[ToolboxItem(false)]
	public class MtAppHook : MtHook, IMessageFilter
	{
		#region Declarations
		/// <summary>
		/// Shared instance handed out by GetCurrent; it stays null until GetCurrent first runs, so
		/// Current can return null before that.
		/// </summary>
		private static MtAppHook	s_Current;
		/// <summary>
		/// Keyboard sub-hooks in dispatch order: app-scope hooks, then hooks with neither flag,
		/// then control-scope hooks. PreFilterMessage walks the list front to back and stops at the
		/// first handler.
		/// </summary>
		private System.Collections.ArrayList	m_KeyboardHooks;
		/// <summary>
		/// Mouse sub-hooks, kept in the same order and walked the same way as the keyboard list.
		/// </summary>
		private System.Collections.ArrayList	m_MouseHooks;

		/// <summary>
		/// Win32 key message codes; the SYS variants arrive for Alt combinations and F10 and are
		/// treated here as ordinary down and up messages.
		/// </summary>
		private const int WM_KEYDOWN	= 0x100;
		private const int WM_KEYUP		= 0x101;
		private const int WM_SYSKEYDOWN	= 0x104;
		private const int WM_SYSKEYUP	= 0x105;

		/// <summary>
		/// Inclusive virtual-key ranges read once from MtKeyboard. PreFilterMessage subtracts a
		/// range's begin from wparam to get the index the matching MtKeyboard lookup takes, so a
		/// wparam equal to begin + 3 becomes index 3.
		/// </summary>
		private readonly static int c_numLetters				= MtKeyboard.LettersCount;
		private readonly static int c_wparamLettersBegin		= (int)MtKeyboard.LetterKeysBegin;
		private readonly static int c_wparamLettersEnd			= (int)MtKeyboard.LetterKeysEnd;
		private readonly static int c_numDigits					= MtKeyboard.DigitsCount;
		private readonly static int c_wparamDigitsBegin			= (int)MtKeyboard.DigitKeysBegin;
		private readonly static int c_wparamDigitsEnd			= (int)MtKeyboard.DigitKeysEnd;
		private readonly static int c_wparamNumpadDigitsBegin	= (int)MtKeyboard.NumPadDigitKeysBegin;
		private readonly static int c_wparamNumpadDigitsEnd		= (int)MtKeyboard.NumPadDigitKeysEnd;
		private readonly static int c_numFunctionkeys			= MtKeyboard.FunctionKeysCount;
		private readonly static int c_wparamFunctionkeysBegin	= (int)MtKeyboard.FunctionKeysBegin;
		private readonly static int c_wparamFunctionkeysEnd		= (int)MtKeyboard.FunctionKeysEnd;

		/// <summary>
		/// Copies the calling thread's 256-byte key state array, one byte per virtual key, which
		/// ToAsciiEx then reads.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32", EntryPoint="GetKeyboardState")]
		private static extern int GetKeyboardState(byte[] pbKeyState);
		
		/// <summary>
		/// Translates a virtual key plus key state into characters for the given layout; a return
		/// of 1 means exactly one character was written to lpChar.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32", EntryPoint="ToAsciiEx" )]
		private static extern int ToAsciiEx(
			int uVirtualKey,
			int uScanCode,
			[In] byte[] lpKeyState,
			[Out] byte[] lpChar,
			int uFlags,
			IntPtr hkl
			);
		#endregion Declarations

		#region Constructor
		/// <summary>
		/// Public, so instances other than the shared one from GetCurrent can exist; both sub-hook
		/// lists start empty.
		/// </summary>
		public MtAppHook()
		{
			m_KeyboardHooks = new System.Collections.ArrayList();
			m_MouseHooks = new System.Collections.ArrayList();
		}
		#endregion Constructor

		#region Properties
		public override bool IsCombo
		{
			get { return true; }
		}


		/// <summary>
		/// Gets the current <see cref="MtAppHook"/>.
		/// </summary>
		public static MtAppHook Current
		{
			get { return s_Current; }
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Gets the current <see cref="MtAppHook"/>, creating a new one if necessary.
		/// </summary>
		public static MtAppHook GetCurrent()
		{
			// Lazy creation: the first call builds the instance and later calls return the same
			// object.
			if (s_Current == null)
				s_Current = new MtAppHook();
	
			return s_Current;
		}


		/// <summary>
		/// Pushes the new ReuseEventArgs value onto every registered keyboard and mouse sub-hook
		/// before the base notification runs.
		/// </summary>
		protected override void OnReuseEventArgsChanged()
		{
			bool blnReuseEventArgs = this.ReuseEventArgs;
			foreach (MtKeyboardAppHook kbdHook in m_KeyboardHooks)
				kbdHook.ReuseEventArgs = blnReuseEventArgs;

			foreach (MtMouseAppHook mouseHook in m_MouseHooks)
				mouseHook.ReuseEventArgs = blnReuseEventArgs;

			base.OnReuseEventArgsChanged ();
		}

		
		/// <summary>
		/// Returning true keeps the message from being dispatched, as IMessageFilter defines. The
		/// result is whatever the last raw or typed handler reported, and false whenever this hook
		/// is disabled.
		/// </summary>
		public virtual bool PreFilterMessage(ref Message m)
		{
			if (!this.Enabled)
			    return false;

			Keys nKey = Keys.None;
			bool blnHandled = false;
			int message = m.Msg;
			bool isDown = (message == WM_KEYDOWN || message == WM_SYSKEYDOWN);
			// WParam is narrowed through Int64 with unchecked, so a 64-bit value with high bits
			// set does not throw; only the low 32 bits are used.
			int wparam = unchecked((int)m.WParam.ToInt64());
			long lparam = m.LParam.ToInt64();

		  // This hook's own raw subscribers see every message first, including non-input ones; if
		  // they handle it, no sub-hook is consulted.
		  if (this.RawEventSubscribed)
  			blnHandled = this.RaiseRawEvent(message, wparam, (int)lparam);

			if (!blnHandled)
			{
				if (message == WM_KEYDOWN || message == WM_KEYUP
					|| message == WM_SYSKEYDOWN || message == WM_SYSKEYUP)
				{
					// A virtual key that matches no range or case below leaves nKey as None, so no
					// keyboard sub-hook is called for that message.
					if (MtKeyboard.EnabledEvents)
					{
						#region Translate char to Keys
						// Letters, top-row digits, keypad digits and function keys each form a
						// contiguous range and map by offset; all other keys go through the
						// switch.
						if (wparam >= c_wparamLettersBegin && wparam <= c_wparamLettersEnd)
							nKey = MtKeyboard.GetLetterKey(wparam - c_wparamLettersBegin);
						else if (wparam >= c_wparamDigitsBegin && wparam <= c_wparamDigitsEnd)
							nKey = MtKeyboard.GetDigitKey(wparam - c_wparamDigitsBegin);
						else if (wparam >= c_wparamNumpadDigitsBegin && wparam <= c_wparamNumpadDigitsEnd)
							nKey = MtKeyboard.GetNumPadDigitKey(wparam - c_wparamNumpadDigitsBegin);
						else if (wparam >= c_wparamFunctionkeysBegin && wparam <= c_wparamFunctionkeysEnd)
							nKey = MtKeyboard.GetFunctionKey(wparam - c_wparamFunctionkeysBegin);
						else
						{
							switch (wparam)
							{
								case	8:	// VK_BACK
									nKey = Keys.Back;
									break;
								case	9:	// VK_TAB
									nKey = Keys.Tab;
									break;
								case 0xC:	// VK_CLEAR
									nKey = Keys.Clear;
									break;
								case 0xD:	// VK_RETURN
									nKey = Keys.Return;
									break;
								case 0x10: // VK_SHIFT
									nKey = Keys.ShiftKey;
									break;
								case 0x11: // VK_CONTROL
									nKey = Keys.ControlKey;
									break;
								case 0x12: // VK_MENU
									nKey = Keys.Menu;
									break;
								case 0x13: // VK_PAUSE
									nKey = Keys.Pause;
									break;
								case 0x14: // VK_CAPITAL
									nKey = Keys.Capital;
									break;
								case 0x1B: // VK_ESCAPE
									nKey = Keys.Escape;
									break;
								case 0x20: // VK_SPACE
									nKey = Keys.Space;
									break;
								case 0x21: // VK_PRIOR
									nKey = Keys.Prior;
									break;
								case 0x22: // VK_NEXT
									nKey = Keys.Next;
									break;
								case 0x23: // VK_END
									nKey = Keys.End;
									break;
								case 0x24: // VK_HOME
									nKey = Keys.Home;
									break;
								case 0x25: // VK_LEFT
									nKey = Keys.Left;
									break;
								case 0x26: // VK_UP
									nKey = Keys.Up;
									break;
								case 0x27: // VK_RIGHT
									nKey = Keys.Right;
									break;
								case 0x28: // VK_DOWN
									nKey = Keys.Down;
									break;
								case 0x2C: // VK_SNAPSHOT
									nKey = Keys.Snapshot;
									break;
								case 0x2D: // VK_INSERT
									nKey = Keys.Insert;
									break;
								case 0x2E: // VK_DELETE
									nKey = Keys.Delete;
									break;
								case 0x5B: // VK_LWIN
									nKey = Keys.LWin;
									break;
								case 0x5C: // VK_RWIN
									nKey = Keys.RWin;
									break;
								case 0x5D: // VK_APPS
									nKey = Keys.Apps;
									break;
								case 0x6A: // VK_MULTIPLY
									nKey = Keys.Multiply;
									break;
								case 0x6B: // VK_ADD
									nKey = Keys.Add;
									break;
								case 0x6D: // VK_SUBTRACT
									nKey = Keys.Subtract;
									break;
								case 0x6E: // VK_DECIMAL
									nKey = Keys.Decimal;
									break;
								case 0x6F: // VK_DIVIDE
									nKey = Keys.Divide;
									break;
								case 0x90: // VK_NUMLOCK
									nKey = Keys.NumLock;
									break;
								case 0x91: // VK_SCROLL
									nKey = Keys.Scroll;
									break;
								case 0xA6: // VK_BROWSER_BACK
									nKey = Keys.BrowserBack;
									break;
								case 0xA7: // VK_BROWSER_FORWARD
									nKey = Keys.BrowserForward;
									break;
								case 0xA8: // VK_BROWSER_REFRESH
									nKey = Keys.BrowserRefresh;
									break;
								case 0xA9: // VK_BROWSER_STOP
									nKey = Keys.BrowserStop;
									break;
								case 0xAA: // VK_BROWSER_SEARCH
									nKey = Keys.BrowserSearch;
									break;
								case 0xAB: // VK_BROWSER_FAVORITES
									nKey = Keys.BrowserFavorites;
									break;
								case 0xAC: // VK_BROWSER_HOME
									nKey = Keys.BrowserHome;
									break;
								case 0xAD: // VK_VOLUME_MUTE
									nKey = Keys.VolumeMute;
									break;
								case 0xAE: // VK_VOLUME_DOWN
									nKey = Keys.VolumeDown;
									break;
								case 0xAF: // VK_VOLUME_UP
									nKey = Keys.VolumeUp;
									break;
								case 0xB0: // VK_MEDIA_NEXT_TRACK
									nKey = Keys.MediaNextTrack;
									break;
								case 0xB1: // VK_MEDIA_PREV_TRACK
									nKey = Keys.MediaPreviousTrack;
									break;
								case 0xB2: // VK_MEDIA_STOP
									nKey = Keys.MediaStop;
									break;
								case 0xB3: // VK_MEDIA_PLAY_PAUSE
									nKey = Keys.MediaPlayPause;
									break;
								case 0xB4: // VK_LAUNCH_MAIL
									nKey = Keys.LaunchMail;
									break;
								case 0xB6: // VK_LAUNCH_APP1
									nKey = Keys.LaunchApplication1;
									break;
								case 0xB7: // VK_LAUNCH_APP2
									nKey = Keys.LaunchApplication2;
									break;
								case 0xBA: //	VK_OEM_1
									nKey = Keys.OemSemicolon;
									break;
								case 0xBB: //	VK_OEM_PLUS
									nKey = Keys.Oemplus;
									break;
								case 0xBC: //	VK_OEM_COMMA
									nKey = Keys.Oemcomma;
									break;
								case 0xBD: //	VK_OEM_MINUS
									nKey = Keys.OemMinus;
									break;
								case 0xBE: //	VK_OEM_PERIOD
									nKey = Keys.OemPeriod;
									break;
								case 0xBF: //	VK_OEM_2
									nKey = Keys.OemQuestion;
									break;
								case 0xC0: //	VK_OEM_3
									nKey = Keys.Oemtilde;
									break;
								case 0xDB: //	VK_OEM_4
									nKey = Keys.OemOpenBrackets;
									break;
								case 0xDC: //	VK_OEM_5
									nKey = Keys.OemPipe;
									break;
								case 0xDD: //	VK_OEM_6
									nKey = Keys.OemCloseBrackets;
									break;
								case 0xDE: //	VK_OEM_7
									nKey = Keys.OemQuotes;
									break;
							}
						}						
						#endregion Translate char to Keys

						// The character and modifier lookup runs once per message, and all
						// keyboard sub-hooks share the result.
						if (nKey != Keys.None && m_KeyboardHooks != null && m_KeyboardHooks.Count > 0)
						{
							char chAscii = '\0';
							byte[] abKeyState = new byte[256];
							byte[] abChar = new byte[2];
	
							// GetKeyboardState is read between the attach and detach calls, and
							// the detach runs whether or not ToAsciiEx yields a character.
							MtInputThread.AttachThreadInput();
							GetKeyboardState(abKeyState);
							// ToAsciiEx gets the bare key, because modifier flags are only ORed in
							// afterwards; any result other than 1 leaves chAscii as '\0'.
							if (ToAsciiEx((int)nKey, 0, abKeyState, abChar, 0, MtKeyboard.LayoutActive) == 1)
								chAscii = (char)abChar[0];
							MtInputThread.DetachThreadInput();
	
							// Modifiers are read once. Their Keys flags are ORed into nKey, while
							// nModifiersEx goes into the event args separately.
							MtKeyModifiers nModifiersEx = MtKeyboard.ModifiersEx;
							nKey |= MtKeyboard.GetModifiers(nModifiersEx);

							foreach (MtKeyboardAppHook kbdHook in m_KeyboardHooks)
							{
								if (kbdHook.Enabled)
								{
									bool blnProcess = true;
									MtKeyboardControlHook kbdControlHook = null;
									// Control hooks run only while their form is the active form
									// and their control has focus. Form hooks run only while their
									// form is active, and a null form skips them. Other keyboard
									// hooks always run.
									if (kbdHook is MtKeyboardControlHook)
									{
										kbdControlHook = (MtKeyboardControlHook)kbdHook;
                                        // The current control hook must be within the active application
  										if (kbdControlHook.Form != Form.ActiveForm)
											blnProcess = false;
										else
										{
											Control ctl = kbdControlHook.Control;
											if (ctl == null || !ctl.Focused)
												blnProcess = false;
										}
									}
									else if (kbdHook is MtKeyboardFormHook)
									{
										// The current form hook must be within the active application
  										Form frm = ((MtKeyboardFormHook)kbdHook).Form;
										if (frm == null || frm != Form.ActiveForm)
											blnProcess = false;
									}



									if (blnProcess)
									{
	                                    // A sub-hook's raw handler runs before its typed events;
	                                    // handling the message there stops both those events and
	                                    // every later sub-hook.
	                                    if (kbdHook.EnabledRawEvents)
	               		                   blnHandled = kbdHook.RaiseRawEvent(message, wparam, (int)lparam);
										if (blnHandled)
											break;

										MtKeyEventTypes enabledEventTypes = kbdHook.EnabledEventTypes;
										// Down covers WM_KEYDOWN and WM_SYSKEYDOWN, and Up covers
										// the two key-up messages; args are fetched again for the
										// Press event below.
										if (isDown && (enabledEventTypes & MtKeyEventTypes.Down) != 0
											|| !isDown && (enabledEventTypes & MtKeyEventTypes.Up) != 0)
										{
											// Raise the KeyDown or KeyUp event:
											MtKeyEventArgs e = kbdHook.GetKeyEventArgs();
											e.Reset(nKey, nModifiersEx, chAscii, isDown ? MtKeyEventTypes.Down : MtKeyEventTypes.Up);
											blnHandled = kbdHook.RaiseEvent(e);
											if (blnHandled)
												break;
										}
										// Press follows Down for the same message, only on
										// key-down messages that are not modifier keys, and
										// carries the character found by ToAsciiEx.
										if ((enabledEventTypes & MtKeyEventTypes.Press) != 0 
											&& isDown && !MtKeyboard.IsModiferKey(nKey))
										{
											// Raise the KeyPress event:
											MtKeyEventArgs e = kbdHook.GetKeyEventArgs();
											e.Reset(nKey, nModifiersEx, chAscii, MtKeyEventTypes.Press);										

											blnHandled = kbdHook.RaiseEvent(e);
											if (blnHandled)
												break;
										}
									}
								}
							}
						}
					}
				}
				else if (message >= 0x200 && message <= 0x20A && MtMouse.EnabledEvents)
				{
					// e, mouseEventType and nButtonClicks carry over from one sub-hook to the
					// next, so every hook sees the same decoded event; nButtonClicks of -1 means
					// no hook has decoded the message yet.
					MtMouseEventArgs	e = null;
					MtMouseEventTypes	mouseEventType = MtMouseEventTypes.None;
					int					nButtonClicks = -1;

					foreach (MtMouseAppHook mouseHook in m_MouseHooks)
					{
						if (mouseHook.Enabled)
						{
							bool blnProcess = true;
							MtMouseControlHook mouseControlHook = null;
							if (mouseHook is MtMouseControlHook)
							{
								mouseControlHook = (MtMouseControlHook)mouseHook;
                                // The current control hook must be within the active application
  								if (mouseControlHook.Form != Form.ActiveForm)
									blnProcess = false;
								else
								{
									Control ctl = mouseControlHook.Control;
									if (ctl == null || !ctl.Focused)
										blnProcess = false;
								}
							}
							else if (mouseHook is MtMouseFormHook)
							{
								// The current form hook must be within the active application
  								Form frm = ((MtMouseFormHook)mouseHook).Form;
								if (frm == null || frm != Form.ActiveForm)
									blnProcess = false;
							}

							if (blnProcess)
							{
    	                                    if (mouseHook.EnabledRawEvents)
               		                   blnHandled = mouseHook.RaiseRawEvent(message, wparam, (int)lparam);
								if (blnHandled)
									break;

								e = mouseHook.GetMouseEventArgs(e);

								// The first processing hook decodes the message through
								// EventOccurred. If that returns false, the loop ends and no later
								// mouse hook sees the message. Later hooks reset their args to the
								// saved type and click count instead of decoding again.
								if (nButtonClicks < 0)
								{
									if (!mouseHook.EventOccurred(e, message, wparam))
										break;

									mouseEventType = e.EventType;
									nButtonClicks = e.Clicks;
								}
								else
									e.Reset(mouseEventType, nButtonClicks);

								MtMouseEventTypes enabledEventTypes = mouseHook.EnabledEventTypes;
								// A hook not enabled for the decoded type skips this event but can
								// still receive the Click or DoubleClick raised below.
								if ((enabledEventTypes & e.EventType) != 0)
								{
									blnHandled = mouseHook.RaiseEvent(e);
									if (blnHandled)
										break;
								}

								// Click and DoubleClick are derived from a Down event.
								// ClickEventOccurred is told whether DoubleClick is enabled, and
								// the result is raised as a separate event after the Down.
								if (e.EventType == MtMouseEventTypes.Down
									&& (enabledEventTypes & (MtMouseEventTypes.Click | MtMouseEventTypes.DoubleClick)) != 0)
								{
									// Raise the Click or DoubleClick event:
									e = mouseHook.GetMouseEventArgs(e);
									mouseHook.ClickEventOccurred(e, (enabledEventTypes & MtMouseEventTypes.DoubleClick) != 0);

									blnHandled = mouseHook.RaiseEvent(e);
									if (blnHandled)
										break;
								}
							}
						}
					}
				}
			}

			return blnHandled;
		}


		protected override void InstallDerived()
		{
			// Registers with the WinForms message loop, which then calls PreFilterMessage for
			// messages pumped on this thread.
			Application.AddMessageFilter(this);
		}

		
		/// <summary>
		/// Passes the hook to the typed overload; hooks of any other type are ignored.
		/// </summary>
		public void InstallHook(MtHook hook)
		{
			if (hook != null)
			{
				if (hook is MtKeyboardAppHook)
					this.InstallHook((MtKeyboardAppHook)hook);
				else if (hook is MtMouseAppHook)
					this.InstallHook((MtMouseAppHook)hook);
			}
		}


		/// <summary>
		/// Duplicates are ignored. Take [A1, N1, C1], with A for app scope, N for neither flag and
		/// C for control scope. A new app hook stops at N1, giving [A1, A2, N1, C1]. A new
		/// neither-flag hook then stops at C1, giving [A1, A2, N1, N2, C1]. A hook with both App
		/// and Control set is treated as control and appended.
		/// </summary>
		public void InstallHook(MtKeyboardAppHook keyHook)
		{
			if (keyHook != null && !m_KeyboardHooks.Contains(keyHook))
			{
				MtHookScopes nHookScope = keyHook.Scope;
				if ((nHookScope & MtHookScopes.Control) != 0)
					// Append control hooks at the end
					m_KeyboardHooks.Add(keyHook);
				else
				{
					bool blnIsHooAppScope = ((nHookScope & MtHookScopes.App) != 0);

					// Search for first non-specific app hook:
					int nInsertPos = 0;
					int nHooksCount = m_KeyboardHooks.Count;
					for ( ; nInsertPos < nHooksCount; nInsertPos++)
					{
						MtKeyboardAppHook hookItem = (MtKeyboardAppHook)m_KeyboardHooks[nInsertPos];

						if (blnIsHooAppScope)
						{
							// Search for the first hook where the App scope flag is not set
							if ((hookItem.Scope & MtHookScopes.App) == 0)
							    break;
						}
						else if ((hookItem.Scope & MtHookScopes.Control) != 0)
							break;
					}

					m_KeyboardHooks.Insert(nInsertPos, keyHook);
				}
			}
		}


		/// <summary>
		/// Same ordering rules as the keyboard overload, applied to the mouse list.
		/// </summary>
		public void InstallHook(MtMouseAppHook mouseHook)
		{
			if (mouseHook != null && !m_MouseHooks.Contains(mouseHook))
			{
				MtHookScopes nHookScope = mouseHook.Scope;
				if ((nHookScope & MtHookScopes.Control) != 0)
					// Append control hooks at the end
					m_MouseHooks.Add(mouseHook);
				else
				{
					bool blnIsHooAppScope = ((nHookScope & MtHookScopes.App) != 0);

					// Search for first non-specific app hook:
					int nInsertPos = 0;
					int nHooksCount = m_MouseHooks.Count;
					for ( ; nInsertPos < nHooksCount; nInsertPos++)
					{
						MtMouseAppHook hookItem = (MtMouseAppHook)m_MouseHooks[nInsertPos];

						if (blnIsHooAppScope)
						{
							// Search for the first hook where the App scope flag is not set
							if ((hookItem.Scope & MtHookScopes.App) == 0)
							    break;
						}
						else if ((hookItem.Scope & MtHookScopes.Control) != 0)
							break;
					}

					m_MouseHooks.Insert(nInsertPos, mouseHook);
				}
			}
		}


		public override MtHookScopes Scope
		{
			get { return MtHookScopes.App; }
		}


		public override MtHookTypes Type
		{
			get { return MtHookTypes.App; }
		}

		/// <summary>
		/// Calls Uninstall once both lists are empty; UninstallDerived is where the message filter
		/// comes off.
		/// </summary>
		private void CheckUninstall()
		{
			if ((m_KeyboardHooks == null || m_KeyboardHooks.Count == 0)
				&& (m_MouseHooks == null || m_MouseHooks.Count == 0))
				this.Uninstall();
		}


		protected override void UninstallDerived()
		{
			Application.RemoveMessageFilter(this);
		}


		/// <summary>
		/// Mirrors InstallHook's typed dispatch; other hook types are ignored.
		/// </summary>
		public void UninstallHook(MtHook hook)
		{
			if (hook != null)
			{
				if (hook is MtKeyboardAppHook)
					this.UninstallHook((MtKeyboardAppHook)hook);
				else if (hook is MtMouseAppHook)
					this.UninstallHook((MtMouseAppHook)hook);
			}
		}


		/// <summary>
		/// Removing a hook that is not in the list leaves the list unchanged but still runs
		/// CheckUninstall.
		/// </summary>
		public void UninstallHook(MtKeyboardAppHook keyHook)
		{
			if (keyHook != null && m_KeyboardHooks != null)
			{
				m_KeyboardHooks.Remove(keyHook);
				this.CheckUninstall();
			}
		}


		/// <summary>
		/// Same as the keyboard overload: removes the hook, then calls CheckUninstall.
		/// </summary>
		public void UninstallHook(MtMouseAppHook mouseHook)
		{
			if (mouseHook != null && m_MouseHooks != null)
			{
				m_MouseHooks.Remove(mouseHook);
				this.CheckUninstall();
			}
		}
		#endregion Methods
	}
}
