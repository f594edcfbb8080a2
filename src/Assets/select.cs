/*
 * Keeps track of which of four inventory slots is highlighted, storing its index in number for the
 * interaction code to read.
 */
using UnityEngine;
using UnityEngine.UI;
public class select : MonoBehaviour
{

    public Image[] select_item;
    public int number;
    /// <summary>
    /// Shows only the chosen highlight; an index outside 0 to 3 still becomes number but changes no
    /// highlight.
    /// </summary>
    public void selected(int a)
    {
        number = a;
        if (a == 0)
        {
            select_item[0].enabled = true;
            select_item[1].enabled = false;
            select_item[2].enabled = false;
            select_item[3].enabled = false;
        }
        else if (a == 1)
        {
            select_item[1].enabled = true;
            select_item[0].enabled = false;
            select_item[2].enabled = false;
            select_item[3].enabled = false;
        }
        else if (a == 2)
        {
            select_item[2].enabled = true;
            select_item[1].enabled = false;
            select_item[0].enabled = false;
            select_item[3].enabled = false;
        }
        else if (a == 3)
        {
            select_item[3].enabled = true;
            select_item[1].enabled = false;
            select_item[2].enabled = false;
            select_item[0].enabled = false;
        }


    }


}
