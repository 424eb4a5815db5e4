using UnityEngine;

public class SkinButton : MonoBehaviour
{
	public LevelSkin skin;

	void OnEnable()
	{
		GetComponent<tk2dUIItem>().OnClick += Click;
	}

	void OnDisable()
	{
		GetComponent<tk2dUIItem>().OnClick -= Click;
	}

	void Click()
	{
		DataCenter.instance.SelectedSkin = skin;
	}
}
