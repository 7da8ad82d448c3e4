/*
 * Slides a content panel in and out by flipping the Animator's isHidden bool; Start first shifts
 * the panel right by its own width.
 */
using UnityEngine;


public class UIManagerAnimationScript : MonoBehaviour
{

    public UnityEngine.Animator contentPanel;
    public  void toogleMenu()
    {

        // Enables the Animator in case it was disabled, so the bool change takes effect.
        contentPanel.enabled = true;
          bool isHidden = contentPanel.GetBool("isHidden");
          contentPanel.SetBool("isHidden", !isHidden);

    }
    void Start()
    {
        RectTransform rectTransform = contentPanel.gameObject.transform as RectTransform;
        Vector2 pos= rectTransform.anchoredPosition;
        // A panel 300 wide gets an anchored x of 300.
        pos.x = rectTransform.rect.width;
        rectTransform.anchoredPosition = pos;
    }
    void Update()
    {

    }
}
