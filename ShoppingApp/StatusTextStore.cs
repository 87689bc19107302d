/*
 * Keeps status-bar hint text for menu items and toolbar buttons in two tables that the store
 * methods fill and GetMessage reads back.
 */
using System;
using System.Collections;

namespace ShoppingApp
{
	class StatusTextStore
	{
		Hashtable htMenuItems ;
		Hashtable htToolButtons ;

		public StatusTextStore()
		{
			htMenuItems = new Hashtable() ;
			htToolButtons = new Hashtable() ;
		}


		/// <summary>
		/// Storing under a key that is already present replaces its earlier text.
		/// </summary>
		public void StoreMessage(object menu_item, object tool_button, string message)
		{
			htMenuItems[menu_item] = message ;
			htToolButtons[tool_button] = message ;
		}

		public void StoreMenuItemMessage(object menu_item, string message)
		{
			htMenuItems[menu_item] = message ;
		}

		public void StoreToolButtonMessage(object tool_button, string message)
		{
			htToolButtons[tool_button] = message ;
		}

		public string GetMessage(object obj)
		{
			// The menu table is checked first, so an object stored in both tables returns its menu
			// text; an object in neither gets an empty string.
			if (htMenuItems.Contains(obj))
				return (htMenuItems[obj] as String) ;

			if (htToolButtons.Contains(obj))
				return (htToolButtons[obj] as String) ;

			return "" ;
		}

	}
}
