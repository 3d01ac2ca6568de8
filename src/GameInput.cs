/*
 * Turns primary mouse or touch presses on colliders in the "Input" layer into named events that
 * last one frame, and tracks drag movement. A single GameInput lives on a "_GameInput" object made
 * by Create. Each Update clears keyDowns_, raycasts from UICamera.currentCamera on a press, and
 * records a "Move" or "Attack" hit. While a Move drag is active, it stores the mouse delta since
 * the previous frame. Other code polls GetKeyDown and GetMouseMove.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputData
{
    public string name;
    public RaycastHit rh;

    public InputData(string name, RaycastHit rh)
    {
        this.name = name;
        this.rh = rh;
    }
}
public class GameInput : MonoBehaviour
{
    bool isMove = false;
    Vector3 prePosition = Vector3.zero;
    Vector3 deltaPosition = Vector3.zero;
    private static GameInput instance_ = null;
    public static Dictionary<string, InputData> keyDowns_ = new Dictionary<string, InputData>();

    public static GameInput It
    {
        get { return instance_; }
    }

    public static GameInput Create()
    {
        if (null == instance_)
        {
            GameObject go = new GameObject("_GameInput");
            instance_ = go.AddComponent<GameInput>();
            keyDowns_.Clear();
        }

        return instance_;
    }
    void Update()
    {
        TouchInput();
    }

    /// <summary>
    /// 手机输入。
    /// </summary>
    void TouchInput()
    {
        // Clearing the table at the start of every Update means an entry is visible only until the
        // next Update.
        keyDowns_.Clear();

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {

            Ray tmpRay = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            // The ray reaches 100 units and is masked to the "Input" layer only; hits on objects
            // with other names are ignored.
            if (Physics.Raycast(tmpRay, out hitInfo, 100, 1 << LayerMask.NameToLayer("Input")))
            {

                switch (hitInfo.collider.gameObject.name)
                {
                    case "Move":
                        isMove = true;
                        // Seeding prePosition at the press point means the first delta is measured
                        // from where the drag began.
                        prePosition = Input.mousePosition;
                        AddKeyDown(new InputData("Move", hitInfo));

                        break;

                    case "Attack":
                        AddKeyDown(new InputData("Attack", hitInfo));
                        break;
                }
            }

        }
        else if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            isMove = false;
        }

        if (isMove)
        {
            // Example: prePosition (100,200) and mouse (110,195) give delta (10,-5), and (110,195)
            // becomes the next reference.
            deltaPosition = Input.mousePosition - prePosition;
            prePosition = Input.mousePosition;
        }
    }

    void AddKeyDown(InputData id)
    {
        InputData newID = null;

        // A second event with the same name in one frame replaces the first rather than adding to
        // it.
        if (keyDowns_.TryGetValue(id.name, out newID))
        {
            keyDowns_[id.name] = id;
        }
        else
        {
            keyDowns_.Add(id.name, id);
        }
    }

    public static InputData GetKeyDown(string name)
    {
        InputData tmpInput = null;
        if (keyDowns_.TryGetValue(name, out tmpInput))
        {
            return tmpInput;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// Gets the mouse move.
    /// </summary>
    /// <returns>The mouse move.</returns>
    public static Vector2 GetMouseMove()
    {
        // Needs Create to have run. Once the drag ends it returns zero, even though deltaPosition
        // keeps its last value.
        if (instance_.isMove)
        {
            return new Vector2(instance_.deltaPosition.x, instance_.deltaPosition.y);
        }
        else
        {
            return Vector2.zero;
        }
    }
}
