using UnityEngine;

// A tab shows its store view while selected.
public class StoreTab : MonoBehaviour
{
	public tk2dUIItem button;
	public GameObject storeObject;

	void OnEnable()
	{
		button.OnClick += Click;
	}

	void OnDisable()
	{
		button.OnClick -= Click;
	}

	// TabSelected hides the old view and shows this tab's.
	void Click()
	{
		ManagerStore.instance.TabSelected(this);
	}

	public void Select()
	{
		storeObject.SetActive(true);
	}

	public void DeSelect()
	{
		storeObject.SetActive(false);
	}
}
