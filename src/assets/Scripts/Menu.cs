/*
 * Drives a four-faced cube menu that turns about its y axis, with one page for each 90° face; the
 * pages facing at 180° and 270° can also scroll vertically. Input arrives through OnPressedMe,
 * OnDragMe and OnReleaseMe, in that order. A press records the finger, a drag rotates or scrolls
 * directly, and a release picks the nearest face. Update then finishes the snap, hiding faces
 * turned away and shrinking the cube while it is off-angle. Page 4 shows a fixed house in slot 0
 * and up to four bought houses in slots 1–4, each with up to five worker objects. The remaining
 * methods unlock hires, achievements, upgrades and language sprites, and write or read the slot
 * order in the save string.
 */
using UnityEngine;
using System;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// Shared shrink factor, written every frame by CalculateScaleValue. It is 1 on a face and
    /// falls to 1 - 45 * 0.0044 = 0.802 midway between faces.
    /// </summary>
    public static float scaleValue;

    public buttons[] hiredButtons;
    /// <summary>
    /// One row per house slot, where 0 is the fixed house and 1–4 are bought ones. Columns: 0 slot
    /// root, 1 buy image, 2 worker count, 3 worker price, 4 sell, 5 buyMax (stopDealers for slot
    /// 0). Row 0 has no column 4.
    /// </summary>
    private GameObject[,] casele_si_butoane;

    private SpriteRenderer[] casele_sprRend;
    public SpriteRenderer[] hiredSprRend;

    /// <summary>
    /// House index shown in each slot, or -1 when the slot is empty. Slot 0 starts at 0, and
    /// StergeCasa never clears it.
    /// </summary>
    private int[] casele_ordine;
    public CasaInfo[] vect_casaInfo;
    /// <summary>
    /// Worker objects indexed by slot (row) and worker position 0–4 (column). Each is created on
    /// first use and afterwards reused by deactivating and reactivating it.
    /// </summary>
    private GameObject[,] _tab_lucratorii;
    public GameObject pfb_lucrator;

    /// <summary>
    /// Used to calculate how much the user has moved the finger on x axis
    /// </summary>
    private float finger_x0;

    /// <summary>
    /// Horizontal finger movement since the previous drag event.
    /// </summary>
    private float finger_x;

    /// <summary>
    /// Used to calculate how much the user has moved the finger on y axis
    /// </summary>
    private float finger_y_0;

    /// <summary>
    /// Vertical movement since the last drag event. After release it also serves as the scroll
    /// speed that Update applies and decays.
    /// </summary>
    private float finger_y_1;

    /// <summary>
    /// _angleDest is the face angle (0, 90, 180 or 270) being snapped to. _nowAngle is the y
    /// rotation, reread every frame.
    /// </summary>
    private float _angleDest, _nowAngle;

    private bool _isMoving, _isMovingVertical, _isDragging;

    /// <summary>
    /// +1 or -1: the sign of the 5° step Update takes each frame toward _angleDest.
    /// </summary>
    private int _direction;

    /// <summary>
    /// Finger travel on both axes since the last press. Above 0.6, the pending button press is
    /// cancelled.
    /// </summary>
    private float _x_distance;

    /// <summary>
    /// Index into pages of the scrollable page facing the viewer: 3 at 180°, 1 at 270°, and 10 when
    /// no face matches.
    /// </summary>
    private byte _meniuAfisat;

    /// <summary>
    /// Per page, the lowest ([i,0]) and highest ([i,1]) world y that vertical scrolling may reach.
    /// Row 0 stays at zero.
    /// </summary>
    private float [,] _menu_v_limits;

    private GameObject[] pages;

    /// <summary>
    /// Sprite sets for each hire. Entries 0, 3 and 4 load in Start; 1 and 2 load on first use in
    /// StopWorkers and BankerMakeOffer.
    /// </summary>
    private Sprite[][] hiredSpr;
    public byte totalAchivments;
    private SpriteRenderer[] _achievemnts;
    private SpriteRenderer[] _cubicFaces;
    public SpriteRenderer page_indicator;
    public Sprite[] page_indicator_spr;
    private buttons[] _allButtons;
    private byte _prevLang;
    /// <summary>
    /// Indexed by the language byte: 0 _en, 1 _ro, 2 _de, 3 _ru.
    /// </summary>
    private readonly string[] _langSufix = new string[] { "_en", "_ro", "_de", "_ru" };

    public bool IsMoving
    {
        // True while a snap, an inertial scroll or a drag is running.
        get { return _isMoving || _isMovingVertical || _isDragging; }
    }

	// Use this for initialization
	void Start () 
    {   
        _nowAngle = this.transform.rotation.eulerAngles.y;
        _direction = 0;

        #region INITIALIZARE VARIABILE

        // initializez array-ul de obiecte
        pages = new GameObject[4];
        _menu_v_limits = new float[4, 2];

        casele_si_butoane = new GameObject[5,6];
        casele_sprRend = new SpriteRenderer[4];
        casele_ordine = new int[5];
        _tab_lucratorii = new GameObject[5, 5];

        // initializez pagina 1
        pages[0] = transform.Find("Page1").gameObject;

        // initializez pagina 2
        pages[1] = transform.Find("Page2").gameObject;
        // Pages 2–4 start inactive; HideFaces turns them on as they rotate toward the viewer.
        pages[1].SetActive(false);
        _menu_v_limits[1, 0] = -2.0f;
        _menu_v_limits[1, 1] = 23.0f;

        // pagina 3
        pages[2] = transform.Find("Page3").gameObject;
        pages[2].SetActive(false);
        _menu_v_limits[2, 0] = 0.0f;
        _menu_v_limits[2, 1] = 10.0f;

        // pagina 4
        pages[3] = transform.Find("Page4").gameObject;
        pages[3].SetActive(false);
        _menu_v_limits[3, 0] = -2.5f;
        _menu_v_limits[3, 1] = 8.0f;



        // initializez variabilele privind casele
        casele_ordine[0] = 0;
        casele_si_butoane[0, 0] = transform.Find("Page4/casa_mea_0").gameObject;
        casele_si_butoane[0, 1] = transform.Find("Page4/casa_mea_0/buyimage0").gameObject;
        casele_si_butoane[0, 2] = transform.Find("Page4/casa_mea_0/lucr_nr").gameObject;
        casele_si_butoane[0, 3] = transform.Find("Page4/casa_mea_0/lucr_pret").gameObject;
        casele_si_butoane[0, 5] = transform.Find("Page4/casa_mea_0/stopDealers").gameObject;

        casele_si_butoane[1, 0] = transform.Find("Page4/casa_mea_1").gameObject;
        casele_si_butoane[1, 1] = transform.Find("Page4/casa_mea_1/buyimage1").gameObject;
        casele_si_butoane[1, 2] = transform.Find("Page4/casa_mea_1/lucr_nr").gameObject;
        casele_si_butoane[1, 3] = transform.Find("Page4/casa_mea_1/lucr_pret").gameObject;
        casele_si_butoane[1, 4] = transform.Find("Page4/casa_mea_1/sell").gameObject;
        casele_si_butoane[1, 5] = transform.Find("Page4/casa_mea_1/buyMax").gameObject;
        casele_sprRend[0] = transform.Find("Page4/casa_mea_1_img").GetComponent<SpriteRenderer>();

        casele_si_butoane[2, 0] = transform.Find("Page4/casa_mea_2").gameObject;
        casele_si_butoane[2, 1] = transform.Find("Page4/casa_mea_2/buyimage2").gameObject;
        casele_si_butoane[2, 2] = transform.Find("Page4/casa_mea_2/lucr_nr").gameObject;
        casele_si_butoane[2, 3] = transform.Find("Page4/casa_mea_2/lucr_pret").gameObject;
        casele_si_butoane[2, 4] = transform.Find("Page4/casa_mea_2/sell").gameObject;
        casele_si_butoane[2, 5] = transform.Find("Page4/casa_mea_2/buyMax").gameObject;
        casele_sprRend[1] = transform.Find("Page4/casa_mea_2_img").GetComponent<SpriteRenderer>();

        casele_si_butoane[3, 0] = transform.Find("Page4/casa_mea_3").gameObject;
        casele_si_butoane[3, 1] = transform.Find("Page4/casa_mea_3/buyimage3").gameObject;
        casele_si_butoane[3, 2] = transform.Find("Page4/casa_mea_3/lucr_nr").gameObject;
        casele_si_butoane[3, 3] = transform.Find("Page4/casa_mea_3/lucr_pret").gameObject;
        casele_si_butoane[3, 4] = transform.Find("Page4/casa_mea_3/sell").gameObject;
        casele_si_butoane[3, 5] = transform.Find("Page4/casa_mea_3/buyMax").gameObject;
        casele_sprRend[2] = transform.Find("Page4/casa_mea_3_img").GetComponent<SpriteRenderer>();

        casele_si_butoane[4, 0] = transform.Find("Page4/casa_mea_4").gameObject;
        casele_si_butoane[4, 1] = transform.Find("Page4/casa_mea_4/buyimage4").gameObject;
        casele_si_butoane[4, 2] = transform.Find("Page4/casa_mea_4/lucr_nr").gameObject;
        casele_si_butoane[4, 3] = transform.Find("Page4/casa_mea_4/lucr_pret").gameObject;
        casele_si_butoane[4, 4] = transform.Find("Page4/casa_mea_4/sell").gameObject;
        casele_si_butoane[4, 5] = transform.Find("Page4/casa_mea_4/buyMax").gameObject;
        casele_sprRend[3] = transform.Find("Page4/casa_mea_4_img").GetComponent<SpriteRenderer>();

        // Slots 1–4 start empty and hidden, and every buyMax or stopDealers button starts hidden
        // until ActivateHired reveals it.
        for (int i = 1; i < 5; i++)
        {
            casele_si_butoane[i, 0].SetActive(false);
            casele_si_butoane[i, 5].SetActive(false);
            casele_ordine[i] = -1;
        }
        casele_si_butoane[0, 5].SetActive(false);

        // achievements
	    _achievemnts = new SpriteRenderer[15];
	    // Achievement objects are named achiev1 to achiev15 and stored zero-based.
	    for (int i = 1; i < 16; i++)
	    {
            _achievemnts[i - 1] = this.transform.Find("Page3/achiev" + i.ToString()).GetComponent<SpriteRenderer>();
	    }

	    _cubicFaces = new SpriteRenderer[4];

	    for (int i = 0; i < 4; i++)
	    {
            _cubicFaces[i] = this.transform.Find("cubic" + (i + 1).ToString()).GetComponent<SpriteRenderer>();
	    }

	    // variabile privind lucratorii
        hiredSpr = new Sprite[5][];
        hiredSpr[0] = Resources.LoadAll<Sprite>("Images/Managers/masterdealer");
        hiredSpr[3] = Resources.LoadAll<Sprite>("Images/Managers/superchem");
        hiredSpr[4] = Resources.LoadAll<Sprite>("Images/Managers/masterchef");

        #endregion
    }

    void Awake()
    {
        vect_casaInfo = FindObjectsOfType<CasaInfo>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        // citesc unghiul actual
        // aici pt a ascunde/arata paginile
        _nowAngle = this.transform.rotation.eulerAngles.y;  
        CalculateScaleValue(_nowAngle);

        // Only the 180° and 270° faces set a scrollable page. A face counts only within 10° of its
        // angle and while it is also the snap target; when no face matches, _meniuAfisat becomes
        // 10.
        if (_nowAngle >= 350f || (_nowAngle <= 10 && _angleDest == 0))
        {
            page_indicator.sprite = page_indicator_spr[0];
        }
        else if ((_nowAngle >= 80f && _nowAngle <= 100f) && _angleDest == 90)
        {
            page_indicator.sprite = page_indicator_spr[1];
        }
        else if ((_nowAngle >= 170f && _nowAngle <= 190f) && _angleDest == 180)
        {
            page_indicator.sprite = page_indicator_spr[2];
            _meniuAfisat = 3;
        }
        else if ((_nowAngle >= 260f && _nowAngle <= 280f) && _angleDest == 270)
        {
            page_indicator.sprite = page_indicator_spr[3];
            _meniuAfisat = 1;
        }
        else
        {                
            _meniuAfisat = 10;
        }        
        
        #region verific mod de deplasare
        if (_isMoving) // in cazul in care meniul este in mod "deplasare"
        {
            // Steps 5° per frame while 10° or more from the target, then snaps exactly. Heading
            // for 0 from 30° with _direction -1, it goes 30, 25 … 5 and then snaps to 0. From 355°
            // the numeric gap is large, so it keeps stepping until it wraps to 0.
            if (Mathf.Abs(_nowAngle - _angleDest) >= 10)
            {
                this.transform.Rotate(0, 5 * _direction, 0);
                // ascund fetele meniului
                HideFaces(_nowAngle);
                this.transform.localScale = Vector3.one * scaleValue;
            }
            else
           
            {
                _isMoving = false;
                // Landing on the 180° or 270° face hands over to inertial scrolling, using the
                // last drag's finger_y_1.
                if (_meniuAfisat == 3 || _meniuAfisat == 1)
                {
                    _isMovingVertical = true;
                }

                this.transform.rotation = Quaternion.Euler(0, _angleDest, 0);
                this.transform.localScale = Vector3.one;
            }
        }
        #endregion

        #region verifica mod miscare verticala
        if (_isMovingVertical) 
        {
            if ((_meniuAfisat == 1) || (_meniuAfisat == 3))
            {
                // Moves the page by the current speed. A step that crosses a limit is undone and
                // scrolling stops.
                pages[_meniuAfisat].transform.Translate(0.0f, finger_y_1, 0.0f);

                if (pages[_meniuAfisat].transform.position.y < _menu_v_limits[_meniuAfisat, 0] || pages[_meniuAfisat].transform.position.y > _menu_v_limits[_meniuAfisat, 1])
                {
                    pages[_meniuAfisat].transform.Translate(0.0f, -finger_y_1, 0.0f);
                    _isMovingVertical = false;
                }

                // incetinesc miscare
                finger_y_1 = (finger_y_1 > 0.00f) ? finger_y_1 - 0.01f : finger_y_1 + 0.01f;

                if (Mathf.Abs(finger_y_1) <= 0.015f)
                {
                    _isMovingVertical = false;
                }
            }           
        }
        #endregion

	}

    public void OnDragMe()
    {
        _isDragging = true;
        this.transform.localScale = Vector3.one * scaleValue;

        // The delta is measured from the position stored by OnPressedMe or by the previous drag
        // event. Each unit of it turns the cube 25° about the world y axis.
        finger_x = game.SharedInstance.SharedInputHandler.GetPosition(0).x - this.finger_x0;
        this.transform.RotateAround(Vector3.zero, Vector3.up, -25.0f * finger_x);
        HideFaces(this.transform.localEulerAngles.y);
        this.finger_x0 = game.SharedInstance.SharedInputHandler.GetPosition(0).x;

        finger_y_1 = game.SharedInstance.SharedInputHandler.GetPosition(0).y - this.finger_y_0;
        this.finger_y_0 = game.SharedInstance.SharedInputHandler.GetPosition(0).y;

        _x_distance += Mathf.Abs(this.finger_x) + Mathf.Abs(this.finger_y_1);
        // Once total travel passes 0.6, the touch counts as a drag and the button under the finger
        // is cancelled.
        if (this._x_distance > 0.6f)
            game.SharedInstance.SharedInputHandler.CancelButton();


        if (_meniuAfisat == 3 || _meniuAfisat == 1)
        {
            // If vertical movement dominates, the rotation just applied is undone by snapping back
            // to the face and the page scrolls instead. If horizontal movement dominates, the
            // rotation stands and scrolling is skipped.
            if (Mathf.Abs(finger_y_1) > Mathf.Abs(finger_x))
            {
                this.transform.rotation = Quaternion.Euler(0, _angleDest, 0);
            }
            else
            {
                return;
            }

            // Scrolls only when the page is still inside the limit on the side it moves toward.
            // Moving down (negative) needs y above the lower limit; moving up needs y below the
            // upper one.
            if ((pages[_meniuAfisat].transform.position.y > _menu_v_limits[_meniuAfisat, 0] && finger_y_1 < 0f)
                || (pages[_meniuAfisat].transform.position.y < _menu_v_limits[_meniuAfisat, 1] && finger_y_1 > 0f))
            {
                pages[_meniuAfisat].transform.Translate(0.0f, finger_y_1, 0.0f);
                _isMovingVertical = true;
            }
        }
    }

    /// <summary>
    /// Shrinks by 0.0044 per degree away from the nearest face. At 20°, 1 - 20 * 0.0044 = 0.912,
    /// and at 100°, 1 - 10 * 0.0044 = 0.956. The last branch covers only angles outside 0–360.
    /// </summary>
    private void CalculateScaleValue(float nowAngle)
    {
        if (nowAngle >= 315f)
        {
            scaleValue = 1 - (Mathf.Abs(360f - nowAngle) * 0.0044F);
        }
        else if (nowAngle < 45f)
        {
            scaleValue = 1 - (Mathf.Abs(0f - nowAngle) * 0.0044F);
        }
        else if (nowAngle >= 45f && nowAngle < 135f)
        {
            scaleValue = 1 - (Mathf.Abs(90f - nowAngle) * 0.0044F);
        }
        else if (nowAngle >= 135f && nowAngle < 225f)
        {
            scaleValue = 1 - (Mathf.Abs(180f - nowAngle) * 0.0044F);
        }
        else if (nowAngle >= 225f && nowAngle < 315f)
        {
            scaleValue = 1 - (Mathf.Abs(270f - nowAngle) * 0.0044F);
        }
        else scaleValue = 1f;
    }

    /// <summary>
    /// Stops any snap or inertial scroll. It records the press point as the origin for OnDragMe's
    /// deltas and resets the travel count.
    /// </summary>
    public void OnPressedMe()
    {
        // stop rotation to the selected page
        _isMoving = false;
        _isMovingVertical = false;
        this.finger_x0 = game.SharedInstance.SharedInputHandler.GetPosition(0).x;
        this._x_distance = 0f;
        this.finger_y_0 = game.SharedInstance.SharedInputHandler.GetPosition(0).y;
    }

    /// <summary>
    /// Picks the face within 45° of the current angle as the target, plus the step direction toward
    /// it. Update then rotates there.
    /// </summary>
    public void OnReleaseMe()
    {
        float currentAngle = this.transform.rotation.eulerAngles.y;
        // rotation will activate when user releases finger
        _isMoving = true;
        _isDragging = false;

        if (currentAngle >= 315 || currentAngle < 45)
        {
            this._angleDest = 0;
            // For the 0° face, an angle below 45 (e.g. 30) steps -1 down to 0, and 315 or above
            // steps +1 to wrap past 360.
            this._direction = ((currentAngle - 45f) <= 0f) ? -1 : 1;
        }
        else if (currentAngle >= 45 && currentAngle < 135)
        {
            this._angleDest = 90;
            // For the other faces, an angle below the face steps +1 and above it steps -1. For
            // example, 100 heads to 90 with -1.
            this._direction = ((currentAngle - 90f) <= 0f) ? 1 : -1;
        }
        else if (currentAngle >= 135 && currentAngle < 225)
        {
            this._angleDest = 180;
            this._direction = ((currentAngle - 180f) <= 0f) ? 1 : -1;
        }
        else if (currentAngle >= 225 && currentAngle < 315)
        {
            this._angleDest = 270;
            this._direction = ((currentAngle - 270f) <= 0f) ? 1 : -1;
        }
    }

    private void HideFaces(float angle)
    {
        for (int i = 0; i < 4; i++)
        {
            // Adds the page's own local y angle to the cube angle and wraps it at 360. From 70 to
            // 290 the page and its cube face are hidden. A page with local y 90 is hidden with the
            // cube at 0 and shown with the cube at 270, since (90 + 270) % 360 = 0.
            float pageAngle = (pages[i].transform.localEulerAngles.y + angle) % 360.0f;
            if (pageAngle >= 70 && pageAngle <= 290)
            {
                pages[i].SetActive(false);
                _cubicFaces[i].enabled = false;
            }
            else
            {
                pages[i].SetActive(true);
                _cubicFaces[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Go to one page instead of wherever the menu is
    /// </summary>
    public void GoToPage(int pageNumber)
    {
        // Takes the shorter way round. From 0 to page 3, (270 - 0 + 360) % 360 = 270 is over 180,
        // so _direction is -1 and the cube steps 355 … 270. A turn of exactly 180 uses +1.
        _angleDest = pageNumber * 90;
        _direction = (((_angleDest - _nowAngle + 360f) % 360f) <= 180f) ? 1 : -1;
        _isMoving = true;
    }

    public void AdaugaCasa(Sprite img, int casa_index)
    {
        // Writes casa_index into the first empty slot from 1 to 4. The slot is then shown and
        // wired, so callers need a free slot.
        int index = 1;
        while (index < 5)
        {
            if (casele_ordine[index] == -1)
            {
                casele_ordine[index] = casa_index;
                break;
            }
            index++;
        }

        casele_si_butoane[index, 0].SetActive(true);
        // casele_sprRend is one index lower because slot 0 has no image renderer.
        casele_sprRend[index - 1].sprite = img;
        casele_si_butoane[index, 1].GetComponent<buttons>().code = casa_index;
        casele_si_butoane[index, 2].GetComponent<CasaInfo>().casa_index = casa_index;
        casele_si_butoane[index, 3].GetComponent<CasaInfo>().casa_index = casa_index;
        casele_si_butoane[index, 4].GetComponent<buttons>().code = casa_index;
        casele_si_butoane[index, 5].GetComponent<buttons>().code = casa_index;
    }

    public void AdaugaLucrator(Sprite[] img, long nr, int casa_index)
    {
        // Shows worker number nr (1-based) on the slot holding casa_index, so nr - 1 must index
        // columns 0–4.
        if (nr - 1 < 5)
        {
            GameObject go;
            int index = 0;
            // The search starts at slot 0, so the fixed house is found here too.
            for (; index < 5; index++)
            {
                if (casele_ordine[index] == casa_index)
                {
                    break;
                }
            }

            if (_tab_lucratorii[index, nr - 1] == null)
            {
                go = (GameObject)Instantiate(pfb_lucrator);
                go.name = "pfb_lucrator" + nr;
                go.transform.parent = casele_si_butoane[index, 0].transform;
                _tab_lucratorii[index, nr - 1] = go;
            }
            else
            {
                go = _tab_lucratorii[index, nr - 1];
                go.SetActive(true);
            }

            // Workers sit one unit apart starting at -2: nr 1 at x = -2 and nr 5 at x = 2.
            go.transform.localPosition = Vector3.left * 2f + Vector3.right * (nr - 1);
            go.transform.localRotation = Quaternion.identity;
            
            // If the worker lacks these components or img is empty, the assignment is dropped and
            // the object keeps its earlier sprite.
            try
            {
                go.GetComponent<SpriteRenderer>().sprite = img[0];
                go.GetComponent<worker>().images = img;
            }
            catch
            {
            }
        }
    }

    public void AddCore()
    {
    }

    /// <summary>
    /// Frees the slot from 1 to 4 that holds casa_index. It marks the slot -1, restores the default
    /// house image, hides the slot and deactivates its workers. Nothing happens if no slot matches,
    /// and slot 0 is never touched.
    /// </summary>
    public void StergeCasa(int casa_index)
    {
        int index = 1;
        Sprite img = Resources.Load<Sprite>("Images/Casele/casa");

        for (; index < 5; index++)
        {
            if (casele_ordine[index] == casa_index)
            {
                casele_ordine[index] = -1;

                casele_sprRend[index - 1].sprite = img;
                casele_si_butoane[index, 0].SetActive(false);
                for (byte i = 0; i < 5; i++)
                {
                    try
                    {
                        // Worker cells never created are null; the resulting exception is
                        // swallowed so the loop goes on.
                        _tab_lucratorii[index, i].SetActive(false);
                    }
                    catch { }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Locks the hire button for index above 0, with Hire2 for index 1, and shows that hire's
    /// portrait at full white. Index 1 also reveals slot 0's stopDealers, and index 4 reveals
    /// buyMax on slots 1–4.
    /// </summary>
    public void ActivateHired(int index)
    {
        if (index > 0)
        {
            buttons bt = this.transform.Find("Page2/Hire" + (index + 1)).GetComponent<buttons>();
            bt.LockForever();
        }

        if (hiredSprRend[index] != null)
            hiredSprRend[index].color = new Color32(255, 255, 255, 255);

        if (index == 1)
        {
            this.casele_si_butoane[0, 5].SetActive(true);
        }
        else if (index == 4)
        {
            for (int i = 1; i < 5; i++)
            {
                casele_si_butoane[i, 5].SetActive(true);
            }
        }

        hiredButtons[index].ActivateMe();
    }

    /// <summary>
    /// Toggles animation on slot 0's workers. It then shows sprite 0 or 1 of the cop set on
    /// portrait 1 to match the first worker's new state, so worker 0 of slot 0 must already exist.
    /// </summary>
    public void StopWorkers()
    {
        for (int i = 0; i < 5; i++)
        {
            if (_tab_lucratorii[0, i] != null)
            {
                worker tmp = _tab_lucratorii[0, i].GetComponent<worker>();
                tmp.isAnimating = !tmp.isAnimating;
            }
        }

        if (hiredSpr[1] == null)
            hiredSpr[1] = Resources.LoadAll<Sprite>("Images/Managers/cop");

        if (_tab_lucratorii[0, 0].GetComponent<worker>().isAnimating)
            hiredSprRend[1].sprite = hiredSpr[1][0];
        else
            hiredSprRend[1].sprite = hiredSpr[1][1];
    }

    public void BankerMakeOffer()
    {
        // The integer Range excludes its upper bound, so nr is 1–10. It becomes the button's code
        // and picks the banker sprite with the same index.
        int nr = UnityEngine.Random.Range(1, 11);

        if (hiredSpr[2] == null)
            hiredSpr[2] = Resources.LoadAll<Sprite>("Images/Managers/banker");

        if (hiredButtons[2] != null)
        {
            hiredButtons[2].code = nr;
            hiredButtons[2].ActivateMe();
            hiredSprRend[2].sprite = hiredSpr[2][nr];
        }
    }

    public void UnlockAchivment(int index)
    {
        GameObject achievement_layer;
        try
        {
            // A missing layer2 child throws here and leaves the layer null, so there is no cover
            // to hide.
            achievement_layer = this._achievemnts[index].transform.Find("layer2").gameObject;
        }
        catch
        {
        achievement_layer = null;  
        }

        if (achievement_layer != null)
        {
            achievement_layer.SetActive(false);
        }

        this._achievemnts[index].GetComponent<BoxCollider>().enabled = true;
        // Recorded as 1 in the shared inventory, which is what separates this from
        // LoadAchievement. Achievement 13 gets a longer, slide-left message.
        game.SharedInstance.SharedInventory.achivments[index].value = 1;
        this.totalAchivments++;
        game.SharedInstance.SharedGameGUI.AchievementUnlock(_achievemnts[index].sprite);

        if(index == 13)
        {
            game.SharedInstance.SharedGameGUI.ShowMessage(0, "Achievement unlocked\nSlide left", 3.0f, 1);
        }
        else
        {    
            game.SharedInstance.SharedGameGUI.ShowMessage(0, "Achievement unlocked", 2.0f, 0);
        }
    }

    /// <summary>
    /// Load at start the achivements that are unlocked
    /// </summary>
    public void LoadAchievement(int index)
    {
        GameObject achievement_layer;
        try
        {
            achievement_layer = this._achievemnts[index].transform.Find("layer2").gameObject;
        }
        catch
        {
            achievement_layer = null;
        }

        if (achievement_layer != null)
        {
            achievement_layer.SetActive(false);
        }

        this._achievemnts[index].GetComponent<BoxCollider>().enabled = true;
        this.totalAchivments++;
    }

    public void OverFlowMode()
    {
        SpriteRenderer _foamSpr = this.transform.Find("Page1/gui_pag1_but_cook/gui_but_foam").GetComponent<SpriteRenderer>();
        // Each call flips the foam sprite on the cook button.
        _foamSpr.enabled = !_foamSpr.enabled;// change bubbles
    }

    public void ChangeMethSprite()
    {
    }

    public void LoadUpgrade(int index)
    {
        // Locks the upgrade button one past index; for example, index 0 locks upgrade1.
        buttons bt = this.transform.Find("Page2/upgrade" + (1+index)).GetComponent<buttons>();
        bt.LockForever();
    }

    public void SaveHouses(ref string gameStats)
    {
        // Appends the marker |co| and all five slots, for example |co|0|3|-1|-1|-1 with house 3 in
        // slot 1.
        gameStats += "|co|" + casele_ordine[0] + "|" + casele_ordine[1] + "|" + casele_ordine[2] + "|" + casele_ordine[3] + "|" + casele_ordine[4];
    }

    /// <summary>
    /// Restores one house after casele_ordine is filled. It finds the house's slot, then shows and
    /// wires it like AdaugaCasa unless it is slot 0. It then creates or reactivates up to worker_nr
    /// workers (at most 5), laid out as in AdaugaLucrator. casa_index 10 gets no workers.
    /// </summary>
    public void LoadHouses(int casa_index, Sprite img, Sprite[] worker_img, long worker_nr)
    {
        int index = 0;
        GameObject go;
        for (; index < 5; index++)
        {
            if (casele_ordine[index] == casa_index)
            {
                break;
            }
        }

        if (index > 0)
        {
            casele_si_butoane[index, 0].SetActive(true);
            casele_sprRend[index - 1].sprite = img;
            casele_si_butoane[index, 1].GetComponent<buttons>().code = casa_index;
            casele_si_butoane[index, 2].GetComponent<CasaInfo>().casa_index = casa_index;
            casele_si_butoane[index, 3].GetComponent<CasaInfo>().casa_index = casa_index;
            casele_si_butoane[index, 4].GetComponent<buttons>().code = casa_index;
            casele_si_butoane[index, 5].GetComponent<buttons>().code = casa_index;
        }

        for (int i = 0; i < 5; i++)
        {
            if (i >= worker_nr || casa_index == 10)
            {
                break;
            }
            

            if (_tab_lucratorii[index, i] == null)
            {
                go = (GameObject)Instantiate(pfb_lucrator);
                go.name = "pfb_lucrator" + i;
                go.transform.parent = casele_si_butoane[index, 0].transform;
                _tab_lucratorii[index, i] = go;
            }
            else
            {
                go = _tab_lucratorii[index, i];
                go.SetActive(true);
            }

            go.transform.localPosition = Vector3.left * 2f + Vector3.right * i;
            go.transform.localRotation = Quaternion.identity;
            
            try
            {
                go.GetComponent<worker>().images = worker_img;
            }
            catch
            {
            }
        }
    }

    public void LoadHouseArrayOrd(ref string[] values)
    {
        // Reads slots 1–4 from values[72] to values[75]; slot 0 keeps its start value.
        for (int i = 1; i < 5; i++)
        {
            casele_ordine[i] = Convert.ToInt32(values[71 + i]);
        }
    }

    public void ChangeLanguage(byte langIndexToChange)
    {
        // _prevLang keeps the old index so each button can swap its old suffix for the new one.
        this._prevLang = game.SharedInstance.game_settings.languageOfGame;
        game.SharedInstance.game_settings.languageOfGame = langIndexToChange;
        for (byte i = 0; i < pages.Length; i++)
            pages[i].SetActive(true);
        if (_allButtons == null)
            _allButtons = FindObjectsOfType<buttons>();
        for (int i = 0; i < _allButtons.Length; i++)
        {
            if(_allButtons[i].isMultiLang)
                _allButtons[i].ReloadSprites(this._langSufix[this._prevLang], this._langSufix[langIndexToChange]);
        }
        HideFaces(this.transform.localEulerAngles.y);
    }

    public void ChangeLanguageButtonsSprite(byte langIndexToChange)
    {
        // Resets buttons with an enabled collider. ChangeSprite is then called on those whose
        // sprite name ends with the language suffix minus its underscore, e.g. "ro" for index 1.
        // Reaching a button without a BoxCollider ends the whole pass.
        buttons[] alltextButtons = FindObjectsOfType<buttons>();
        for (int i = 0; i < alltextButtons.Length; i++)
        {
            BoxCollider cl  = alltextButtons[i].GetComponent<BoxCollider>();
            if(cl == null)
                return ;
            if (cl.enabled)
            {
                 // change sprite to colored
                 alltextButtons[i].ResetButton();
            }
            string searchedSuffix = _langSufix[langIndexToChange].Substring(1);
            if(alltextButtons[i].GetComponent<SpriteRenderer>().sprite.name.EndsWith(searchedSuffix))
                alltextButtons[i].ChangeSprite();
        }
    }
}
