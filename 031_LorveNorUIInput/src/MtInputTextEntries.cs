using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Direct text entries.
	/// </summary>
	public enum MtInputTextEntries
	{
		/// <summary>
		/// Empty.
		/// </summary>
		Empty = 0,

		/// <summary>
		/// None.
		/// </summary>
		None,

		/// <summary>
		/// Backspace.
		/// </summary>
		Backspace,

		/// <summary>
		/// Tab.
		/// </summary>
		Tab,

		/// <summary>
		/// Clear.
		/// </summary>
		Clear,

		/// <summary>
		/// Enter.
		/// </summary>
		Enter,

		/// <summary>
		/// ShiftKey.
		/// </summary>
		ShiftKey,

		/// <summary>
		/// ControlKey.
		/// </summary>
		ControlKey,

		/// <summary>
		/// AltKey.
		/// </summary>
		AltKey,

		/// <summary>
		/// Pause.
		/// </summary>
		Pause,

		/// <summary>
		/// CapsLock.
		/// </summary>
		CapsLock,

		/// <summary>
		/// Escape.
		/// </summary>
		Escape,

		/// <summary>
		/// Space.
		/// </summary>
		Space,

		/// <summary>
		/// PageUp.
		/// </summary>
		PageUp,

		/// <summary>
		/// PageDown.
		/// </summary>
		PageDown,

		/// <summary>
		/// End.
		/// </summary>
		End,

		/// <summary>
		/// Home.
		/// </summary>
		Home,

		/// <summary>
		/// Left.
		/// </summary>
		Left,

		/// <summary>
		/// Up.
		/// </summary>
		Up,

		/// <summary>
		/// Right.
		/// </summary>
		Right,

		/// <summary>
		/// Down.
		/// </summary>
		Down,

		/// <summary>
		/// PrintScreen.
		/// </summary>
		PrintScreen,

		/// <summary>
		/// Insert.
		/// </summary>
		Insert,

		/// <summary>
		/// Delete.
		/// </summary>
		Delete,

		/// <summary>
		/// D0.
		/// </summary>
		D0,

		/// <summary>
		/// D1.
		/// </summary>
		D1,

		/// <summary>
		/// D2.
		/// </summary>
		D2,

		/// <summary>
		/// D3.
		/// </summary>
		D3,

		/// <summary>
		/// D4.
		/// </summary>
		D4,

		/// <summary>
		/// D5.
		/// </summary>
		D5,

		/// <summary>
		/// D6.
		/// </summary>
		D6,

		/// <summary>
		/// D7.
		/// </summary>
		D7,

		/// <summary>
		/// D8.
		/// </summary>
		D8,

		/// <summary>
		/// D9.
		/// </summary>
		D9,

		/// <summary>
		/// A.
		/// </summary>
		A,

		/// <summary>
		/// B.
		/// </summary>
		B,

		/// <summary>
		/// C.
		/// </summary>
		C,

		/// <summary>
		/// D.
		/// </summary>
		D,

		/// <summary>
		/// E.
		/// </summary>
		E,

		/// <summary>
		/// F.
		/// </summary>
		F,

		/// <summary>
		/// G.
		/// </summary>
		G,

		/// <summary>
		/// H.
		/// </summary>
		H,

		/// <summary>
		/// I.
		/// </summary>
		I,

		/// <summary>
		/// J.
		/// </summary>
		J,

		/// <summary>
		/// K.
		/// </summary>
		K,

		/// <summary>
		/// L.
		/// </summary>
		L,

		/// <summary>
		/// M.
		/// </summary>
		M,

		/// <summary>
		/// N.
		/// </summary>
		N,

		/// <summary>
		/// O.
		/// </summary>
		O,

		/// <summary>
		/// P.
		/// </summary>
		P,

		/// <summary>
		/// Q.
		/// </summary>
		Q,

		/// <summary>
		/// R.
		/// </summary>
		R,

		/// <summary>
		/// S.
		/// </summary>
		S,

		/// <summary>
		/// T.
		/// </summary>
		T,

		/// <summary>
		/// U.
		/// </summary>
		U,

		/// <summary>
		/// V.
		/// </summary>
		V,

		/// <summary>
		/// W.
		/// </summary>
		W,

		/// <summary>
		/// X.
		/// </summary>
		X,

		/// <summary>
		/// Y.
		/// </summary>
		Y,

		/// <summary>
		/// Z.
		/// </summary>
		Z,

		/// <summary>
		/// lowera.
		/// </summary>
		LowerA,

		/// <summary>
		/// lowerb.
		/// </summary>
		LowerB,

		/// <summary>
		/// lowerc.
		/// </summary>
		LowerC,

		/// <summary>
		/// lowerd.
		/// </summary>
		LowerD,

		/// <summary>
		/// lowere.
		/// </summary>
		LowerE,

		/// <summary>
		/// lowerf.
		/// </summary>
		LowerF,

		/// <summary>
		/// lowerg.
		/// </summary>
		LowerG,

		/// <summary>
		/// lowerh.
		/// </summary>
		LowerH,

		/// <summary>
		/// loweri.
		/// </summary>
		LowerI,

		/// <summary>
		/// lowerj.
		/// </summary>
		LowerJ,

		/// <summary>
		/// lowerk.
		/// </summary>
		LowerK,

		/// <summary>
		/// lowerl.
		/// </summary>
		LowerL,

		/// <summary>
		/// lowerm.
		/// </summary>
		LowerM,

		/// <summary>
		/// lowern.
		/// </summary>
		LowerN,

		/// <summary>
		/// lowero.
		/// </summary>
		LowerO,

		/// <summary>
		/// lowerp.
		/// </summary>
		LowerP,

		/// <summary>
		/// lowerq.
		/// </summary>
		LowerQ,

		/// <summary>
		/// lowerr.
		/// </summary>
		LowerR,

		/// <summary>
		/// lowers.
		/// </summary>
		LowerS,

		/// <summary>
		/// lowert.
		/// </summary>
		LowerT,

		/// <summary>
		/// loweru.
		/// </summary>
		LowerU,

		/// <summary>
		/// lowerv.
		/// </summary>
		LowerV,

		/// <summary>
		/// lowerw.
		/// </summary>
		LowerW,

		/// <summary>
		/// lowerx.
		/// </summary>
		LowerX,

		/// <summary>
		/// lowery.
		/// </summary>
		LowerY,

		/// <summary>
		/// lowerz.
		/// </summary>
		LowerZ,

		/// <summary>
		/// LWin.
		/// </summary>
		LWin,

		/// <summary>
		/// RWin.
		/// </summary>
		RWin,

		/// <summary>
		/// Application.
		/// </summary>
		Application,

		/// <summary>
		/// NumPad0.
		/// </summary>
		NumPad0,

		/// <summary>
		/// NumPad1.
		/// </summary>
		NumPad1,

		/// <summary>
		/// NumPad2.
		/// </summary>
		NumPad2,

		/// <summary>
		/// NumPad3.
		/// </summary>
		NumPad3,

		/// <summary>
		/// NumPad4.
		/// </summary>
		NumPad4,

		/// <summary>
		/// NumPad5.
		/// </summary>
		NumPad5,

		/// <summary>
		/// NumPad6.
		/// </summary>
		NumPad6,

		/// <summary>
		/// NumPad7.
		/// </summary>
		NumPad7,

		/// <summary>
		/// NumPad8.
		/// </summary>
		NumPad8,

		/// <summary>
		/// NumPad9.
		/// </summary>
		NumPad9,

		/// <summary>
		/// Multiply.
		/// </summary>
		Multiply,

		/// <summary>
		/// Add.
		/// </summary>
		Add,

		/// <summary>
		/// Subtract.
		/// </summary>
		Subtract,

		/// <summary>
		/// Decimal.
		/// </summary>
		Decimal,

		/// <summary>
		/// Divide.
		/// </summary>
		Divide,

		/// <summary>
		/// F1.
		/// </summary>
		F1,

		/// <summary>
		/// F2.
		/// </summary>
		F2,

		/// <summary>
		/// F3.
		/// </summary>
		F3,

		/// <summary>
		/// F4.
		/// </summary>
		F4,

		/// <summary>
		/// F5.
		/// </summary>
		F5,

		/// <summary>
		/// F6.
		/// </summary>
		F6,

		/// <summary>
		/// F7.
		/// </summary>
		F7,

		/// <summary>
		/// F8.
		/// </summary>
		F8,

		/// <summary>
		/// F9.
		/// </summary>
		F9,

		/// <summary>
		/// F10.
		/// </summary>
		F10,

		/// <summary>
		/// F11.
		/// </summary>
		F11,

		/// <summary>
		/// F12.
		/// </summary>
		F12,

		/// <summary>
		/// NumLock.
		/// </summary>
		NumLock,

		/// <summary>
		/// ScrollLock.
		/// </summary>
		ScrollLock,

		/// <summary>
		/// LShift.
		/// </summary>
		LShift,

		/// <summary>
		/// RShift.
		/// </summary>
		RShift,

		/// <summary>
		/// LControl.
		/// </summary>
		LControl,

		/// <summary>
		/// RControl.
		/// </summary>
		RControl,

		/// <summary>
		/// LAlt.
		/// </summary>
		LAlt,

		/// <summary>
		/// RAlt.
		/// </summary>
		RAlt,

		/// <summary>
		/// BrowserBack.
		/// </summary>
		BrowserBack,

		/// <summary>
		/// BrowserForward.
		/// </summary>
		BrowserForward,

		/// <summary>
		/// BrowserRefresh.
		/// </summary>
		BrowserRefresh,

		/// <summary>
		/// BrowserStop.
		/// </summary>
		BrowserStop,

		/// <summary>
		/// BrowserSearch.
		/// </summary>
		BrowserSearch,

		/// <summary>
		/// BrowserFavorites.
		/// </summary>
		BrowserFavorites,

		/// <summary>
		/// BrowserHome.
		/// </summary>
		BrowserHome,

		/// <summary>
		/// VolumeMute.
		/// </summary>
		VolumeMute,

		/// <summary>
		/// VolumeDown.
		/// </summary>
		VolumeDown,

		/// <summary>
		/// VolumeUp.
		/// </summary>
		VolumeUp,

		/// <summary>
		/// MediaNextTrack.
		/// </summary>
		MediaNextTrack,

		/// <summary>
		/// MediaPreviousTrack.
		/// </summary>
		MediaPreviousTrack,

		/// <summary>
		/// MediaStop.
		/// </summary>
		MediaStop,

		/// <summary>
		/// MediaPlayPause.
		/// </summary>
		MediaPlayPause,

		/// <summary>
		/// LaunchMail.
		/// </summary>
		LaunchMail,

		/// <summary>
		/// LaunchApplication1.
		/// </summary>
		LaunchApplication1,

		/// <summary>
		/// LaunchApplication2.
		/// </summary>
		LaunchApplication2,

		/// <summary>
		/// SemiColon.
		/// </summary>
		SemiColon,

		/// <summary>
		/// Equals.
		/// </summary>
		Equals,

		/// <summary>
		/// Comma.
		/// </summary>
		Comma,

		/// <summary>
		/// Hyphen.
		/// </summary>
		Hyphen,

		/// <summary>
		/// Period.
		/// </summary>
		Period,

		/// <summary>
		/// Slash.
		/// </summary>
		Slash,

		/// <summary>
		/// Tilde.
		/// </summary>
		Tilde,

		/// <summary>
		/// OpenBracket.
		/// </summary>
		OpenBracket,

		/// <summary>
		/// BackSlash.
		/// </summary>
		BackSlash,

		/// <summary>
		/// CloseBracket.
		/// </summary>
		CloseBracket,

		/// <summary>
		/// Quotes.
		/// </summary>
		Quotes,

		/// <summary>
		/// CloseParentheses.
		/// </summary>
		CloseParentheses,

		/// <summary>
		/// Exclamation.
		/// </summary>
		Exclamation,

		/// <summary>
		/// At.
		/// </summary>
		At,

		/// <summary>
		/// Pound.
		/// </summary>
		Pound,

		/// <summary>
		/// Dollar.
		/// </summary>
		Dollar,

		/// <summary>
		/// Percent.
		/// </summary>
		Percent,

		/// <summary>
		/// Caret.
		/// </summary>
		Caret,

		/// <summary>
		/// Ampersand.
		/// </summary>
		Ampersand,

		/// <summary>
		/// Asterisk.
		/// </summary>
		Asterisk,

		/// <summary>
		/// OpenParentheses.
		/// </summary>
		OpenParentheses,

		/// <summary>
		/// Colon.
		/// </summary>
		Colon,

		/// <summary>
		/// Plus.
		/// </summary>
		Plus,

		/// <summary>
		/// LessThan.
		/// </summary>
		LessThan,

		/// <summary>
		/// Underscore.
		/// </summary>
		Underscore,

		/// <summary>
		/// GreaterThan.
		/// </summary>
		GreaterThan,

		/// <summary>
		/// Question.
		/// </summary>
		Question,

		/// <summary>
		/// BackTick.
		/// </summary>
		BackTick,

		/// <summary>
		/// OpenBrace.
		/// </summary>
		OpenBrace,

		/// <summary>
		/// Pipe.
		/// </summary>
		Pipe,

		/// <summary>
		/// CloseBrace.
		/// </summary>
		CloseBrace,

		/// <summary>
		/// Apostrophe.
		/// </summary>
		Apostrophe,

		/// <summary>
		/// Control.
		/// </summary>
		Control,

		/// <summary>
		/// Alt.
		/// </summary>
		Alt,

		/// <summary>
		/// Shift.
		/// </summary>
		Shift,

		/// <summary>
		/// KeyDown.
		/// </summary>
		KeyDown,

		/// <summary>
		/// KeyPress.
		/// </summary>
		KeyPress,

		/// <summary>
		/// KeyUp.
		/// </summary>
		KeyUp,

		/// <summary>
		/// KeyOff.
		/// </summary>
		KeyOff,

		/// <summary>
		/// KeyOn.
		/// </summary>
		KeyOn,

		/// <summary>
		/// PressHotkey.
		/// </summary>
		PressHotkey,

		/// <summary>
		/// MouseLeft.
		/// </summary>
		MouseLeft,

		/// <summary>
		/// MouseMiddle.
		/// </summary>
		MouseMiddle,

		/// <summary>
		/// MouseRight.
		/// </summary>
		MouseRight,

		/// <summary>
		/// MouseXButton1.
		/// </summary>
		MouseXButton1,

		/// <summary>
		/// MouseXButton2.
		/// </summary>
		MouseXButton2,

		/// <summary>
		/// MouseClick.
		/// </summary>
		MouseClick,

		/// <summary>
		/// MouseDoubleClick.
		/// </summary>
		MouseDoubleClick,

		/// <summary>
		/// MouseDown.
		/// </summary>
		MouseDown,

		/// <summary>
		/// MouseUp.
		/// </summary>
		MouseUp,

		/// <summary>
		/// MouseMove.
		/// </summary>
		MouseMove,

		/// <summary>
		/// MouseWheel.
		/// </summary>
		MouseWheel,

		/// <summary>
		/// MouseWheelDown.
		/// </summary>
		MouseWheelDown,

		/// <summary>
		/// MouseWheelUp.
		/// </summary>
		MouseWheelUp,

		/// <summary>
		/// MouseMoveRelative.
		/// </summary>
		MouseMoveRelative,

		/// <summary>
		/// MouseMoveWindow.
		/// </summary>
		MouseMoveWindow,

		/// <summary>
		/// MouseMoveScreen.
		/// </summary>
		MouseMoveScreen,

		/// <summary>
		/// CommandSeparator.
		/// </summary>
		CommandSeparator,

		/// <summary>
		/// CommandBegin.
		/// </summary>
		CommandBegin,

		/// <summary>
		/// CommandEnd.
		/// </summary>
		CommandEnd,

		/// <summary>
		/// CommandArgumentBegin.
		/// </summary>
		CommandArgumentBegin,

		/// <summary>
		/// CommandArgumentSeparator.
		/// </summary>
		CommandArgumentSeparator,

		/// <summary>
		/// CommandArgumentTextBegin.
		/// </summary>
		CommandArgumentTextBegin,

		/// <summary>
		/// CommandArgumentTextEnd.
		/// </summary>
		CommandArgumentTextEnd,

		/// <summary>
		/// CommandPrefixSeparator.
		/// </summary>
		CommandPrefixSeparator,

		/// <summary>
		/// CommandSuffixSeparator.
		/// </summary>
		CommandSuffixSeparator,

		/// <summary>
		/// CommandTextBegin.
		/// </summary>
		CommandTextBegin,

		/// <summary>
		/// CommandTextEnd.
		/// </summary>
		CommandTextEnd,

		/// <summary>
		/// CommandNewline.
		/// </summary>
		CommandNewline,

		/// <summary>
		/// CommandMessage.
		/// </summary>
		CommandMessage,

		/// <summary>
		/// CommandComment.
		/// </summary>
		CommandComment,

		/// <summary>
		/// CommandBeep.
		/// </summary>
		CommandBeep,

		/// <summary>
		/// CommandPause.
		/// </summary>
		CommandPause,

		/// <summary>
		/// CommandRun.
		/// </summary>
		CommandRun,

		/// <summary>
		/// CommandSound.
		/// </summary>
		CommandSound,

		/// <summary>
		/// CommandUnknown.
		/// </summary>
		CommandUnknown,

		/// <summary>
		/// WindowActivate.
		/// </summary>
		WindowActivate,

		/// <summary>
		/// WindowBringToFront.
		/// </summary>
		WindowBringToFront,

		/// <summary>
		/// WindowClose.
		/// </summary>
		WindowClose,

		/// <summary>
		/// WindowMaximize.
		/// </summary>
		WindowMaximize,

		/// <summary>
		/// WindowMinimize.
		/// </summary>
		WindowMinimize,

		/// <summary>
		/// WindowMove.
		/// </summary>
		WindowMove,

		/// <summary>
		/// WindowResize.
		/// </summary>
		WindowResize,

		/// <summary>
		/// WindowRestore.
		/// </summary>
		WindowRestore,

		/// <summary>
		/// WindowSendToBack.
		/// </summary>
		WindowSendToBack,

		/// <summary>
		/// WindowTitle.
		/// </summary>
		WindowTitle,
	}
}
