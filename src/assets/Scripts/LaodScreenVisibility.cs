/*
 * Fades this load-screen panel's sprite by how far its world z rotation is from upright, and makes
 * it clickable only when it faces the front. Start sets a first alpha from the angle. Each Update
 * reads LoadScreenMenu.sharedInstance.isRotating and then does one of three things: fade with the
 * collider off, show fully with the collider on, or hide.
 */
using UnityEngine;

public class LaodScreenVisibility : MonoBehaviour
{
    private BoxCollider _myBoxCollider;
    private SpriteRenderer _mySpriteRenderer;
    private TextMesh _myTextMesh;

    private Color _myColor;

    private BoxCollider myBoxCollider
    {
        get
        {
            if (!_myBoxCollider)
            {
                _myBoxCollider = GetComponent<BoxCollider>();
            }

            return _myBoxCollider;
        }
    }

    private SpriteRenderer mySpriteRenderer
    {
        get
        {
            if (!_mySpriteRenderer)
            {
                _mySpriteRenderer = GetComponent<SpriteRenderer>();
            }

            return _mySpriteRenderer;
        }
    }

    void Awake()
    {
    }

	void Start () 
    {
        _myColor = mySpriteRenderer.color;

        if (transform.eulerAngles.z < 91.0f)
        {
            // Alpha grows with distance from 90°. At z = 0 it is 90 * 0.011 = 0.99, and at z = 90
            // it is 0. Angles between 91 and 269 leave the sprite's own color as it is.
            _myColor.a = Mathf.Abs(transform.eulerAngles.z - 90.0f) * 0.011f;
            mySpriteRenderer.color = _myColor;
        }
        else if (transform.eulerAngles.z > 269.0f)
        {
            _myColor.a = Mathf.Abs(transform.eulerAngles.z - 270.0f) * 0.011f;
            mySpriteRenderer.color = _myColor;
        }
	}

	void Update () 
    {
        if (LoadScreenMenu.sharedInstance.isRotating)
        {
            if (transform.eulerAngles.z < 91.0f)
            {
                // While the menu turns, the reference shifts to 92° (268° on the other side). So
                // at z = 90 the alpha is still 2 * 0.011 = 0.022, not 0.
                _myColor.a = Mathf.Abs(transform.eulerAngles.z - 92.0f) * 0.011f;
                mySpriteRenderer.color = _myColor;
            }
            else if (transform.eulerAngles.z > 269.0f)
            {
                _myColor.a = Mathf.Abs(transform.eulerAngles.z - 268.0f) * 0.011f;
                mySpriteRenderer.color = _myColor;
            }

            myBoxCollider.enabled = false;
        }
        else if (transform.eulerAngles.z > 358.0f || transform.eulerAngles.z < 2.0f)
        {
            myBoxCollider.enabled = true;
            _myColor.a = 1.0f;
            mySpriteRenderer.color = _myColor;
        }
        else
        {
            _myColor.a = 0.0f;
            mySpriteRenderer.color = _myColor;
        }
	}
}
