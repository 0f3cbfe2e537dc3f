/*
 * Turns the load-screen menu about its z axis between an upright main view and side views at 90°
 * and 270°. The Go* methods set a direction, a target and the rotating flag. Update then steps
 * rotateSpeed degrees per frame and snaps to the target times the direction once the angle passes
 * into the 90–270 band or comes near 0°.
 */
using UnityEngine;

public class LoadScreenMenu : MonoBehaviour
{
    public static LoadScreenMenu _instance;

    public int rotateSpeed;

    private bool _isRotating;
    private int _direction;
    private float _destinationAngle;

    public static LoadScreenMenu sharedInstance
    {
        get
        {
            if (!_instance)
            {
                _instance = GameObject.Find("Menu").GetComponent<LoadScreenMenu>();
            }

            return _instance;
        }
    }

    public bool isRotating
    {
        get
        {
            return _isRotating;
        }
    }

	void Start () 
    {
	}
	
	void Update () 
    {
        // meniu
        if (_isRotating)
        {
            transform.Rotate(0, 0, (rotateSpeed * _direction));

            // With rotateSpeed 5, GoToNewGame from 0 goes 5, 10 … 95, then stops and snaps to 90.
            // GoToLoadGame goes 355 … 265, then snaps to -90, which is 270.
            if ((transform.eulerAngles.z > 90.0f && transform.eulerAngles.z < 270.0f) || 
                (transform.eulerAngles.z > (361 - rotateSpeed) || transform.eulerAngles.z < (rotateSpeed - 1)))
            {
                _isRotating = false;
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, (_destinationAngle * _direction));
            }
        }
	}

    public void GoToLoadGame()
    {
        _direction = -1;
        _isRotating = true;
        _destinationAngle = 90.0f;
    }

    public void GoToNewGame()
    {
        _direction = 1;
        _isRotating = true;
        _destinationAngle = 90.0f;
    }

    public void GoToMainMenu()
    {
        _direction = (transform.eulerAngles.z == 270.0f)? 1 : -1;
        _destinationAngle = 0.0f;
        if (_destinationAngle != transform.eulerAngles.z)
        {
            _isRotating = true;
        }
        
    }
}
