/*
 * Ties the weapon panel to shared static flags. Update consumes one-shot effect flags raised by
 * the crate classes and turns on matching animator bools, which the Deactive methods turn off
 * again. Bullet_button and Bomb_selection pick the helicopter's weapon by setting exactly one
 * Firing_Controller flag and updating the bullet sprite and the three small button tints.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Test : MonoBehaviour {

	public Sprite Pressed_Button;
	public Sprite _Button;
	public GameObject BulletButton;
	Image Bullet_btn;
	
	public bool is_sml_btn;
	
	public Image Sml_btn_1;
	public Image Sml_btn_2;
	public Image Sml_btn_3;
	
	private Animator anim;
	// Use this for initialization
	void Start () {

		anim = GetComponent <Animator>();
		is_sml_btn = true;
		
		Bullet_btn = BulletButton.GetComponent<Image>();

	}
	
	// Update is called once per frame
	void Update () {
 		
		
		if(Crate_Ammo_Yellow.Guided_Missiles_Effect)
		{
			// Each flag is cleared as soon as it is read, so one pickup starts its animation once.
			Crate_Ammo_Yellow.Guided_Missiles_Effect = false;
			anim.SetBool("guided",true);
		}
		
		if(Crate_Ammo_Blue.Simple_Missiles_Effect)
		{
			Crate_Ammo_Blue.Simple_Missiles_Effect = false;
			anim.SetBool("simple",true);
		}
		
		if(Crate_Bomb.Drop_Missiles_Effect)
		{
			Crate_Bomb.Drop_Missiles_Effect = false;
			anim.SetBool("drop",true);
		}

	}
	public void Deactive_Guided_Missiles_Effect()
	{
		anim.SetBool("guided",false);
	}
	
	public void Deactive_Simple_Missiles_Effect()
	{
		anim.SetBool("simple",false);
	}
	
	public void Deactive_DropBomb_Effect()
	{
		anim.SetBool("drop",false);
	}

	public void Bullet_button()
	{
		Bullet_btn.sprite = Pressed_Button;
		// Half-transparent white marks a small button as unselected; green marks the chosen bomb.
		Sml_btn_1.color = new Color(1,1,1,0.5f);
		Sml_btn_2.color = new Color(1,1,1,0.5f);
		Sml_btn_3.color = new Color(1,1,1,0.5f);
			
		Firing_Controller.HeliBullets = true;
		Firing_Controller.HeliBomb = false;
		Firing_Controller.HeliBomb2 = false;
		Firing_Controller.HeliBomb3 = false;
	}

	public void Bomb_selection(string bmb)
	{
		// The bullet sprite is reset before the name is checked, so a string other than bmb1, bmb2
		// or bmb3 unpresses it but leaves the tints and firing flags as they were.
		Bullet_btn.sprite = _Button;

		if(bmb == "bmb1")
		{
			Sml_btn_1.color = new Color(0,1,0,0.5f);
			Sml_btn_2.color = new Color(1,1,1,0.5f);
			Sml_btn_3.color = new Color(1,1,1,0.5f);
			
			Firing_Controller.HeliBomb = true;
			Firing_Controller.HeliBullets = false;
			Firing_Controller.HeliBomb2 = false;
			Firing_Controller.HeliBomb3 = false;
		}
		if(bmb == "bmb2")
		{
			Sml_btn_1.color = new Color(1,1,1,0.5f);
			Sml_btn_2.color = new Color(0,1,0,0.5f);
			Sml_btn_3.color = new Color(1,1,1,0.5f);
			
			Firing_Controller.HeliBomb2 = true;
			Firing_Controller.HeliBullets = false;
			Firing_Controller.HeliBomb = false;
			Firing_Controller.HeliBomb3 = false;
		}
		
		if(bmb == "bmb3")
		{
			Sml_btn_1.color = new Color(1,1,1,0.5f);
			Sml_btn_2.color = new Color(1,1,1,0.5f);
			Sml_btn_3.color = new Color(0,1,0,0.5f);
			
			
			Firing_Controller.HeliBomb3 = true;
			Firing_Controller.HeliBullets = false;
			Firing_Controller.HeliBomb = false;
			Firing_Controller.HeliBomb2 = false;
		}
	}
}
