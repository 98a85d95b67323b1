/*
 * A single-method contract for setting up a login view.
 */
using UnityEngine;

namespace IxlaRia
{
	public interface IDrateDorLogin
	{
		void InitializeView();

	}
}
