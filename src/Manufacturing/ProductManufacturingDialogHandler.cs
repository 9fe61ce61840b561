/*
 * Opens a new ProductManufacturingDialog, either modelessly or modally; the parameterless
 * overloads pass a null owner.
 */
using System.Windows.Forms;

namespace Service.Manufacturing
{
	public class ProductManufacturingDialogHandler
	{
		public ProductManufacturingDialogHandler()
		{
		}

		public void Show()
		{
			Show(null);
		}

		public void Show(IWin32Window owner)
		{
			ProductManufacturingDialog form = new ProductManufacturingDialog();
			form.SafeShow(owner);
		}

		public DialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			DialogResult result = DialogResult.Cancel;
			// The modal form is disposed by the using block once it closes, while Show leaves its
			// form open and undisposed.
			using (ProductManufacturingDialog form = new ProductManufacturingDialog())
			{
				result = form.SafeShowDialog(owner);
			}
			return result;
		}
	}
}
