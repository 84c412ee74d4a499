// Billing stand-in for the in-app-purchase button that script_level_handler finds by name and
// sends "clicked". There is no store here: it answers unpaid and unlocks nothing.
using UnityEngine;

public class c_button_iap : MonoBehaviour {
	public void clicked() {
		print("c_button_iap: the store answers unpaid; nothing is unlocked");
	}
}
