/*
 * Each frame, and through the two bullet handlers, widens HealthBar's x scale by the negative of
 * damagebarValue when HealthBar is set.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour 
{
	public GameObject HealthBar;
	private Renderer renderer;
	void Start()
	{
		renderer = HealthBar.GetComponent<Renderer>();
	}

	void Update()
	{
			ManageHealthBar();
	}
	
	
	void ManageHealthBarSoldierBullet()		
	{
		ManageHealthBar();		
	}
		
		void ManageHealthBarHeliBullet()		
	{
		ManageHealthBar();		
	}
	
	
	public void ManageHealthBar()
	{
		
		
			float damagebarValue = 0;
			if(HealthBar)
			HealthBar.transform.localScale += new Vector3(-damagebarValue,0,0);

	}
}
