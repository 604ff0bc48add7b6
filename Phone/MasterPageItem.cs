/*
 * Menu entry pairing a title with the page type to open.
 */
using System;
using Xamarin.Forms;

namespace Museum
{
	public class MasterPageItem
	{
		public string Title { get; set; }

		public Type TargetType { get; set; }
	}
}
