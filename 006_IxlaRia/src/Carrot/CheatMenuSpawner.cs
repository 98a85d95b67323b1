using TowerDefense.Utilities;
using UnityEngine;

namespace Carrot
{
	/// <summary>
	/// Opens the Carrot cheat menu the way the game's debug menu shows its entries: the "CheatMenu"
	/// object under this one, a button per entry of the group at the cheat manager's selected path
	/// (a group's button opens it, a command's runs it with its data), then Back (one group up) and
	/// Close. A change of the path or of the cheats draws it again.
	/// </summary>
	public class CheatMenuSpawner : MonoBehaviour
	{
		private GameObject Menu;

		public void SpawnCheatMenu()
		{
			if (Menu == null)
			{
				CarrotCheatManager.Instance.CheatPathChanged += OnCheatPathChanged;
				CarrotCheatManager.Instance.CheatSetChanged += Draw;
			}
			Draw();
		}

		private void OnCheatPathChanged(string path)
		{
			Draw();
		}

		private void Draw()
		{
			Destroy(Menu);
			Menu = new GameObject("CheatMenu");
			Menu.transform.SetParent(transform, false);
			Menu.AddComponent<Canvas>();
			UguiDebugMenuRenderer renderer = Menu.AddComponent<UguiDebugMenuRenderer>();

			string path = CarrotCheatManager.Instance.SelectedCommandPath;
			CheatCommandGroup group = CarrotCheatManager.Instance.CommandDatabase.FindPath(path);
			foreach (CheatCommandBase entry in group.Commands)
			{
				string entryPath = path == string.Empty ? entry.Name : path + CheatPath.PathSeparator + entry.Name;
				renderer.CreateButton(Menu, entry.Name, entry is CheatCommandGroup ? entry.Name + " >" : entry.Name, () => entry.OnActivate(entryPath));
			}
			if (path != string.Empty)
			{
				renderer.CreateButton(Menu, "Back", "Back", () => group.OnDeactivate(path));
			}
			renderer.CreateButton(Menu, "Close", "Close", Close);
		}

		private void Close()
		{
			CarrotCheatManager.Instance.CheatPathChanged -= OnCheatPathChanged;
			CarrotCheatManager.Instance.CheatSetChanged -= Draw;
			Destroy(Menu);
			Menu = null;
		}
	}
}
