/*
 * Removes its game object about four seconds after it starts, counting the delay down in Update.
 */
using UnityEngine;

public class achievement : MonoBehaviour 
{

    private bool _wait_to_destroy = false;
    private float _time = 0;

    void Start()
    {
        DestroyDelay(4);
    }
    void Update()
    {
        if(_wait_to_destroy)
        {
            _time -= Time.deltaTime;
            // Uses <= so a frame that overshoots zero still triggers removal.
            if(_time <= 0)
            {
                Destroy(this.gameObject);
                _wait_to_destroy = false;
            }
        }
    }

    private void DestroyDelay(float time)
    {
        _wait_to_destroy = true;
        _time = time;
    }
	

}
