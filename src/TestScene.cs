using UnityEngine;
using com.obtevo;
/// <summary>
/// Unity calls Start, Update and OnGUI by name, and all are empty here.
/// </summary>
public class TestScene : MonoBehaviour
{
    public TestScene()
    {
    }

    void Start () {
    }
	
	void Update () {
    }

    void OnGUI()
    {
        
    }
}
