/*
 * Declares two delegate and EventArgs pairs for passing a result to subscribers: either a string,
 * or an int plus a double.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using System.ComponentModel.Design;

using FantaFormazione.Droid;

using PCLStorage;
using Android.Content;
using System.Net.Sockets;
using Android.Util;

namespace FantaFormazione
{
    public delegate void FinishFire(object sender, FinishEventArgs e);
	public partial class FinishEventArgs : EventArgs
	{
		public string returnValue { get; set; }
	}


	public delegate void FinishModVotoFire(object sender, FinishModVotoEventArgs e);
	public partial class FinishModVotoEventArgs : EventArgs
	{
		/// <summary>
		/// Both properties stay 0 until the code raising the event assigns them.
		/// </summary>
		public int ret         { get; set; }
		public double newvalue { get; set; }
	}
}
