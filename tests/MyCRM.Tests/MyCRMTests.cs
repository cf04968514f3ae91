using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using RenneVo.MyCRM;
using Xunit;

namespace MyCRM.Tests
{
	public class MyCRMTests
	{
		[Fact]
		public void ProgramFromSamplesShowsMyCRMWindow()
		{
			var dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "bin", "Samples", "RenneVo.MyCRM.exe")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			var home = Path.Combine(Path.GetTempPath(), "mycrm-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			var psi = new ProcessStartInfo("mono", "bin/Samples/RenneVo.MyCRM.exe") { WorkingDirectory = dir, UseShellExecute = false };
			psi.EnvironmentVariables["HOME"] = home; // Mono's registry lives under $HOME/.mono
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var proc = Process.Start(psi))
			{
				try
				{
					var found = false;
					for (var i = 0; i < 75 && !found && !proc.HasExited; i++)
					{
						Thread.Sleep(200);
						found = X11.HasWindowNamed("My CRM");
					}
					Assert.True(found);
				}
				finally
				{
					if (!proc.HasExited)
						proc.Kill();
					Directory.Delete(home, true);
				}
			}
		}

		[Fact]
		public void TypedPersonAndAddressAreSavedUnderRenneVoKey()
		{
			using (var form = new MainForm())
			{
				form.Show();
				Assert.Equal("<Select a state>", form.Address.State.Text);
				form.LastName.Text = "Doe";
				form.FirstName.Text = "Jane";
				form.Address.Line1.Text = "1 Main St";
				form.Address.City.Text = "Austin";
				form.Address.State.SelectedItem = "TX";
				form.Address.Zip.Text = "73301";
				var address = form.Address.Address;
				Assert.Equal(new[] { "1 Main St", "", "Austin", "TX", "73301" },
					new[] { address.Line1, address.Line2, address.City, address.State, address.Zip });
				form.Save.PerformClick();
			}
			try
			{
				using (var people = Registry.CurrentUser.OpenSubKey(@"Software\RenneVo\People"))
				{
					Assert.Equal("Doe", people.GetValue("LastName"));
					Assert.Equal("TX", people.GetValue("State"));
				}
				using (var form = new MainForm())
				{
					form.Show();
					Assert.Equal("Jane", form.FirstName.Text);
					Assert.Equal("Austin", form.Address.Address.City);
				}
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(@"Software\RenneVo\People", false);
			}
		}

		[Fact]
		public void ClearRegistryRemovesRenneVoKeys()
		{
			// RxRegistry keeps the key it opened for the whole AppDomain, so clearing runs in one of its own.
			var domain = AppDomain.CreateDomain("clear", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				domain.DoCallBack(ClearInDomain);
				Assert.Equal("cleared", domain.GetData("result"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		static void ClearInDomain()
		{
			RxRegistry.CurrentUser.CreateSubKey("People").SetValue("LastName", "Doe");
			RxRegistry.ClearRegistry();
			AppDomain.CurrentDomain.SetData("result",
				Registry.CurrentUser.OpenSubKey(@"Software\RenneVo") == null ? "cleared" : "still there");
		}

		static class X11
		{
			[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
			[DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
			[DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
			[DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
			[DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
			[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

			public static bool HasWindowNamed(string title)
			{
				var display = XOpenDisplay(IntPtr.Zero);
				try
				{
					return Find(display, XDefaultRootWindow(display), title);
				}
				finally
				{
					XCloseDisplay(display);
				}
			}

			static bool Find(IntPtr display, IntPtr window, string title)
			{
				if (XFetchName(display, window, out var name) != 0 && name != IntPtr.Zero)
				{
					var text = Marshal.PtrToStringAnsi(name);
					XFree(name);
					if (text == title)
						return true;
				}
				if (XQueryTree(display, window, out _, out _, out var children, out var count) == 0)
					return false;
				try
				{
					for (var i = 0; i < count; i++)
						if (Find(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), title))
							return true;
					return false;
				}
				finally
				{
					if (children != IntPtr.Zero)
						XFree(children);
				}
			}
		}
	}
}
