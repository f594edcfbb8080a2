using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds the four inventory slot images and the sprites that pickups put into them.
/// </summary>
public class item1 : MonoBehaviour
{
    public Image[] item;
    public Sprite[] item_sprite;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
