/*
 * Supplies the fixed partner identification choices as id and label pairs for combo box binding.
 * Names builds one shared static list on first read; NamesBindingSource wraps it, Name looks up a
 * label by enum value, and ValueMember and DisplayMember name the bound properties.
 */
using System.Windows.Forms;
using Cobra.Util;

namespace Service
{
	// Partner azonosító típusok
	public class PartnerIdentTypes
	{
		#region Properties

		// Lista
		public static System.Collections.ArrayList Names
		{
			get
			{
				// Built only once, so every caller shares and sees changes to the same list.
				if (mItems == null)
				{
					mItems = new System.Collections.ArrayList();
					mItems.Add(new CustomComboBoxItem((int)Value.PartNo, "azonosító"));
					mItems.Add(new CustomComboBoxItem((int)Value.Name, "partner neve"));
				}

				return mItems;
			}
		}

		// Lista kötés
		public static System.Windows.Forms.BindingSource NamesBindingSource
		{
			get
			{
				// Each read gives a new BindingSource over that same list.
				System.Windows.Forms.BindingSource BindingSource = new System.Windows.Forms.BindingSource();
				BindingSource.DataSource = Names;
				return BindingSource;
			}
		}
        #endregion

        #region Public methods

        // Név
        public static string Name(PartnerIdentTypes.Value value)
		{
			// Stays empty when no item matches, e.g. a value cast from 3.
			string name = string.Empty;

			foreach (CustomComboBoxItem o in Names)
			{
				if (o.Id == (int)value)
				{
					name = o.Name;
					break;
				}
			}

			return name;
		}

		// Érték
		public static string ValueMember
		{
			get
			{
				// Must match the item property holding the enum number.
				return "Id";
			}
		}

		// Megnevezés
		public static string DisplayMember
		{
			get
			{
				return "Name";
			}
		}

		#endregion Public methods

		#region Types

		// Típus
		public enum Value
		{
			PartNo = 1, // azonosító
			Name = 2,   // partner neve
		}

		#endregion Types

		#region Private fields

		// Típusok
		private static System.Collections.ArrayList mItems = null;

		#endregion Private fields
	}
}
