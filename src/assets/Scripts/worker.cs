/*
 * Animates a sprite that wanders left and right within 0.4 units of its starting local x. The
 * state picks both the sprite and the direction of movement. Hitting either bound turns the worker
 * around, and when a random 0.4 to 0.8 second timer runs out a new random state is picked.
 * SayMessage puts one of the first three messages in a text mesh on a child object, reusing that
 * child if it exists.
 */
using UnityEngine;

enum animState : byte { moveLeft, work, moveRight }
public class worker : MonoBehaviour {

    public Sprite[] images;
    public string[] messages;
    public Material fontMaterial;
    public Font font;
    public bool isAnimating;

    private float _elapsedTime;
    private float _time = .8f;
    private SpriteRenderer _ref_sprRenderer;
    private animState _state;
    private float _init_x_pos;

	void Start () 
    {
        _init_x_pos = transform.localPosition.x;
        _elapsedTime = _time;
        _ref_sprRenderer = GetComponent<SpriteRenderer>();
        // Random.Range with int arguments excludes the upper bound, so this picks one of the three
        // states; images must hold at least three sprites.
        _state = (animState)Random.Range(0,3);
        _ref_sprRenderer.sprite = images[(byte)_state];
        isAnimating = true;
	}
	
	void Update () 
    {
        if(isAnimating)
        {
            _elapsedTime -= Time.deltaTime;

            // The state's byte value minus one gives the direction: moveLeft moves at -0.5 units
            // per second, work stands still, and moveRight moves at +0.5.
            transform.Translate( ((-1)+(byte)_state) * Time.deltaTime * .5f , 0 , 0);
            if( transform.localPosition.x > _init_x_pos + .4f )
            {
                _state = animState.moveLeft;
                _ref_sprRenderer.sprite = images[ (byte)_state ];
                // Each bounce also restarts the timer, so the worker keeps going in the new
                // direction for a while before picking another state.
                _elapsedTime = Random.Range(_time-.4f,_time);
            }
            else if( transform.localPosition.x < _init_x_pos - .4f )
            {
                _state = animState.moveRight;
                _ref_sprRenderer.sprite = images[ (byte)_state ];
                _elapsedTime = Random.Range(_time-.4f,_time);
            }

            if(_elapsedTime <= 0)
            {
                ChangeState();
            }
        }
	}

    void ChangeState()
    {
        _state = (animState)Random.Range(0,3);
        _ref_sprRenderer.sprite = images[ (byte)_state ];
        _elapsedTime = Random.Range(_time-.4f,_time);
    }

    void SayMessage()
    {
        TextMesh _tm;
        GameObject _go;

        try
        {
            // If the child is missing, Find returns null and reading .gameObject throws, so the
            // catch block builds the child instead.
            _go = transform.Find("mesajul").gameObject;
        }
        catch
        {
            _go = new GameObject();
            _go.name = "mesajul";
            _go.transform.parent = transform;
            _go.transform.localPosition = Vector3.zero;
            _go.transform.localRotation = Quaternion.identity;
        }

        MeshRenderer _mr = _go.GetComponent<MeshRenderer>();
        if(_mr == null)
        {
            _mr = _go.AddComponent<MeshRenderer>();
            _mr.castShadows = false;
            _mr.receiveShadows = false;
            _mr.material = fontMaterial;
            _mr.useLightProbes = false;
        }

        _tm = _go.GetComponent<TextMesh>();
        if(_tm == null)
        {
            _tm = _go.AddComponent<TextMesh>();
            _tm.fontSize = 35;
            _tm.characterSize = 0.1f;
            _tm.anchor = TextAnchor.MiddleRight;
            _tm.font = font;
        }

        _tm.text = messages[Random.Range(0,3)];
    }
}
