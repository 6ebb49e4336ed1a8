using UnityEngine;

public class EquitScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Skipped in the editor, where Application.Quit has no effect.
        if (Application.isEditor)
        {
            return;
        }

        //主动退出
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
