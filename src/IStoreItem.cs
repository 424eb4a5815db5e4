// Store rows that mirror their layout when the language changes.
public interface IStoreItem
{
	void FlipLang();
}
