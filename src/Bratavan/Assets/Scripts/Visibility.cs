/*
 * Fades a sprite or text mesh as it moves past the top or bottom of a scrolling menu band, and
 * turns its collider off once fully faded. Start caches the renderer, and Update recomputes alpha
 * only while the game menu reports IsMoving.
 */
using UnityEngine;

public class Visibility : MonoBehaviour 
{
	
    private SpriteRenderer sprRend;
    private TextMesh textMesh;
	private Color sprColor;

	
	
	void Start ()
	{
	    sprRend = GetComponent<SpriteRenderer>();
	    textMesh = GetComponent<TextMesh>();
	    bxCol = GetComponent<BoxCollider>();
	    if (sprRend != null)
	    {
	        sprColor = sprRend.color;
	    }
	    else
	    {
	        sprColor = textMesh.color;
	    }
	}
	
	public bool isactive;
	private BoxCollider bxCol;
	
	void Update ()
	{
		if(game.SharedInstance.gameMenu.IsMoving)
		{
		    if (sprRend != null)
		    {
		        sprColor = sprRend.color;
		    }
		    else
		    {
		        sprColor = textMesh.color;
		    }
            // Outside the band from -3.35 to -0.05 times Menu.scaleValue, alpha falls linearly
            // with distance. With a scale of 1, y = 0.45 gives 1 - 0.5 * 0.8 = 0.6, and y = 1.2
            // reaches 0.
            if (transform.position.y >= -0.05f * Menu.scaleValue)
		    {
                sprColor.a = 1 - Mathf.Abs(-0.05f * Menu.scaleValue - transform.position.y) * 0.8f;	
		    }
            else if (transform.position.y <= -3.35f * Menu.scaleValue)
		    {
                sprColor.a = 1 - Mathf.Abs(-3.35f * Menu.scaleValue - transform.position.y) * 0.85f;	
		    }
            else
            {
                sprColor.a = 1;
            }
		    if (sprRend != null)
		    {
		        sprRend.color = sprColor;
		    }
		    else
		    {
		        textMesh.color = sprColor;
		    }

            if (bxCol)
		    {
		        if (sprColor.a <= 0)
		        {
		            bxCol.enabled = false;
		        }
                else if (isactive)
                {
                    // Only buttons marked active get their collider back.
                    bxCol.enabled = true;
                }
		    }
		}
	}
}
