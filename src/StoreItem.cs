using UnityEngine;

public class StoreItem : MonoBehaviour, IStoreItem
{
	public virtual void FlipLang()
	{
	}
}
