using UnityEngine;

public class HelpWindow : Window 
{
	public tk2dUIScrollableArea scrolableArea;
	
	public override void Show ()
	{
		base.Show ();
		scrolableArea.Value = 0;	//Scroll to begining
	}
		
	// Use this for initialization
	void Start () {
		// Unity calls this Start instead of Window's, so it forwards to base.Start.
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
