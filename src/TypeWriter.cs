using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Reveals a Text's own content one character at a time.
/// </summary>
public class TypeWriter : MonoBehaviour
{

    public Text txt;                                        //create a text file so that we can be able to store it
    public string story;                                    //create a string so that we can store this string in it

    /// <summary>
    /// The text is captured and cleared in Awake so the full string never appears before typing
    /// starts.
    /// </summary>
    void Awake() //get the text first before the game starts
    {
        story = txt.text;                                   //be able to get the text written inside the text field to be displayed
        txt.text = string.Empty;                            //make the text field to be empty
        StartCoroutine("PlayText");
    }

    IEnumerator PlayText()                                  //here is the method  used to display the text in the box specified
    {
        int textlength = story.Length;                                  //We will acess the length of the script

        for (int i = 0; i < textlength; i++)                            //Loop to get the letter in the text
        {
            
            char singleChar = story[i];                      //get the character one by one each time the loop rotates with the index increased by one
            txt.text += singleChar;  // Also take the last modified text                 //display the taken character by concatenating with what was taken inn the previous rotation
            
            // 0.06 s per character, so a 100-character story takes 6 seconds; it uses scaled time,
            // so it stalls while timeScale is 0.
            yield return new WaitForSeconds(0.06f);                     //idle the ne letter to be displayed for some short time before the rotation continues
        }
    }

}
