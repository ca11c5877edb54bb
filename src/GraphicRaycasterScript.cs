/*
 * Lets the player join answer buttons on a UI canvas by holding the left mouse button and sweeping
 * over them, drawing a LineRenderer through each button in the order reached. Update calls Drag
 * every frame the button is held and DropItem once on release. Drag raycasts the canvas, marks
 * each new button touched, highlights it and appends its text to a sequence string. DropItem hands
 * that sequence to the game manager, colours the line and highlights green or red by the returned
 * value, then starts a fade that fadeColor runs each frame until the line is cleared. While
 * wrdtouch is zero, the next press starts a fresh line.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class GraphicRaycasterScript : MonoBehaviour
{
    GraphicRaycaster m_Raycaster;
    PointerEventData m_PointerEventData;
    EventSystem m_EventSystem;
    bool draggingItem = false;
    GameObject draggedObject;

    [SerializeField] GameManagerScript gmmaneder;
    [SerializeField] Transform AnsParnt;

    [SerializeField] LineRenderer line;
    LineRenderer drawline;
    float alpha = 1;
    float red = 1;
    float green = 1;
    float blue = 1;
    /// <summary>
    /// Number of buttons joined in the current drag, and also the index of the line point that
    /// follows the cursor; zero tells Drag to clear the previous line.
    /// </summary>
    int wrdtouch = 0;
    /// <summary>
    /// Button texts joined in touch order, each followed by an underscore.
    /// </summary>
    string TypeTartibi = "";
    Color lineColor = new Color(1, 1, 1, 0.4f);
    int checker = 0;
    bool fadeLine = false;
    void Start()
    {
        //Fetch the Raycaster from the GameObject (the Canvas)
        m_Raycaster = GetComponent<GraphicRaycaster>();
        //Fetch the Event System from the Scene
        m_EventSystem = GetComponent<EventSystem>();

        // Works on a copy of the assigned LineRenderer, and starting with no points keeps
        // updateline from writing until a button is touched.
        drawline = Instantiate(line);
        drawline.positionCount = 0;
    }
    void Update()
    {
        if (HasInput)
        {
            Drag();
        }
        else if (draggingItem)
        {
            DropItem();
        }

        if (fadeLine)
        {
            fadeColor();
        }
      
    }
    Vector2 CurrentTouchPosition
    {
        get
        {
            Vector2 inputPos;

            // Converts the mouse position to world space through the main camera, keeping only x
            // and y.
            inputPos.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            inputPos.y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;


            return inputPos;
        }

    }
    void Drag()
    {

        Vector2 vecpos = CurrentTouchPosition;
        // Runs on each frame of a press until a button is joined, since DropItem sets wrdtouch
        // back to zero; this also cuts short any fade still running.
        if (wrdtouch == 0)
        {
            fadeLine = false;
            drawline.positionCount = 0;
            lineColor = new Color(1, 1, 1, 0.4f);
            drawline.startColor = lineColor;
            drawline.endColor = lineColor;
            for (int i = 0; i < AnsParnt.childCount; i++)
            {
                AnsParnt.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
        // Moves the trailing point to the cursor before this frame's raycast may add a new button.
        updateline(vecpos);

        //Set up the new Pointer Event
        m_PointerEventData = new PointerEventData(m_EventSystem);
        //Set the Pointer Event Position to that of the mouse position
        m_PointerEventData.position = Input.mousePosition;

        //Create a list of Raycast Results
        List<RaycastResult> results = new List<RaycastResult>();

        //Raycast using the Graphics Raycaster and mouse click position
        m_Raycaster.Raycast(m_PointerEventData, results);


        //Use the topmost GameObject on the Canvas hit by the Ray
        if (results.Count > 0)
        {

            RaycastResult Btnres = results[0];

            // Only the topmost hit is checked, so a button covered by another graphic is not
            // joined.
            if (Btnres.gameObject.tag == "AnsBtn")
            {
                draggingItem = true;
                draggedObject = Btnres.gameObject;

                // The touched flag stops a button from being joined twice in one drag; DropItem
                // clears every flag.
                if (!draggedObject.GetComponent<AnsVijegi>().isTouched())
                {
                    draggedObject.GetComponent<AnsVijegi>().setTouched(true);
                    gmmaneder.touchsound();
                    draggedObject.transform.GetChild(0).gameObject.SetActive(true);
                    draggedObject.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    // For example, buttons with texts A, B and C give A_B_C_.
                    TypeTartibi += draggedObject.transform.GetChild(1).GetComponent<Text>().text + '_';
                    startline(draggedObject.transform.position, vecpos);
                }
            }
        }

    }
    /// <summary>
    /// True while the left mouse button is held.
    /// </summary>
    bool HasInput { get { return Input.GetKey(KeyCode.Mouse0); } }

    void DropItem()
    {

        if (draggingItem)
        {
            draggingItem = false;


            alpha = 0.8f;
            // Drops the final underscore, so A_B_C_ is checked as A_B_C.
            checker = gmmaneder.checkTartibValid(TypeTartibi.Substring(0, TypeTartibi.Length - 1));
            // A result of 2 or more colours the line green, anything lower red.
            if (checker == 2)
            {

                lineColor = new Color(0, 1, 0, alpha);
            }
            else if (checker >= 3)
            {
                lineColor = new Color(0, 1, 0, alpha);
            }
            else
            {
                lineColor = new Color(1, 0, 0, alpha);
            }

            for (int i = 0; i < AnsParnt.childCount; i++)
            {

                AnsParnt.GetChild(i).GetComponent<AnsVijegi>().setTouched(false);
                AnsParnt.GetChild(i).GetChild(0).GetComponent<Image>().color = lineColor;
            }
            TypeTartibi = ""; drawline.startColor = lineColor;
            drawline.endColor = lineColor;
          
                fadeLine = true;
            // Removes the point that followed the cursor, so the line ends on the last joined
            // button.
            drawline.positionCount = drawline.positionCount - 1;
            wrdtouch = 0;
            
        }
    }


    void fadeColor()
    {
        if (alpha > 0.0)
        {
            // Fades by 0.2 alpha per second, so starting from 0.8 the line is gone after about
            // four seconds.
            alpha -= 0.2f * Time.deltaTime;
            if (alpha < 0)
            {
                alpha = 0;
            }
            lineColor = new Color(lineColor.r, lineColor.g, lineColor.b, alpha);
            drawline.startColor = lineColor;
            drawline.endColor = lineColor;
            for (int i = 0; i < AnsParnt.childCount; i++)
            {


                AnsParnt.GetChild(i).GetChild(0).GetComponent<Image>().color = lineColor;
            }
        }else
        {
            // Runs on the frame after alpha reaches zero, clearing the line and hiding every
            // highlight.
            fadeLine = false;
            drawline.positionCount = 0;
            for (int i = 0; i < AnsParnt.childCount; i++)
            {
                AnsParnt.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Clears the line and highlights at once and stops any fade in progress.
    /// </summary>
    public void hideLine()
    {
        fadeLine = false;
        drawline.positionCount = 0;
        for (int i = 0; i < AnsParnt.childCount; i++)
         {
             AnsParnt.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
    }
     /// <summary>
     /// For the first button wrdtouch becomes 1 and both points sit on the button, point 1 then
     /// tracking the cursor; for the second, the count grows to 3, point 1 is pinned on the button
     /// and point 2 becomes the cursor point.
     /// </summary>
     void startline(Vector3 vc1,Vector3 vc2)
    {
        // Gives every button point the same depth.
        vc1.z = 5;
        if (drawline.positionCount == 0)
        {
            wrdtouch++;
            drawline.positionCount = wrdtouch + 1;
            drawline.SetPosition(0, vc1);
            drawline.SetPosition(1, vc1);
        }
        else
        {
            wrdtouch++;
            drawline.positionCount = wrdtouch + 1;

            drawline.SetPosition(wrdtouch, vc1);
            drawline.SetPosition(wrdtouch - 1, vc1);

        }


    }
    void updateline(Vector3 vc2)
    {
        if (drawline.positionCount > 0)
        {

            drawline.SetPosition(wrdtouch, vc2);
        }
    }
}
