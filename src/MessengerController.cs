/*
 * Slides one popup panel into and out of view with DOTween. It shows either an OK button or Yes/No
 * buttons with a message, and stores the matching callbacks. A click starts the hide tween and
 * then runs the stored callback. When that tween ends, it deactivates all buttons.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MessengerController : Singleton<MessengerController>
{
    public Button btnOk, btnYes, btnNo;
    public Text txtContent;
    /// <summary>
    /// Local Y of the panel: Hidden moves it to 1500, Show moves it back to 0.
    /// </summary>
    private const float hiddenY = 1500;
    private const float showY = 0;

    /// <summary>
    /// Callbacks stay until replaced, and ShowPopupOK sets only OkAction. A null callback means the
    /// click just hides the panel.
    /// </summary>
    private System.Action YesAction, NoAction, OkAction;
    // Use this for initialization
    void Start()
    {
        HiddenAllButton();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowPopupOK(string mess, System.Action okAction = null)
    {
        // Snaps any running tween on the panel to its end before the new buttons turn on.
        transform.DOComplete();
        btnOk.gameObject.SetActive(true);
        txtContent.text = mess;
        this.OkAction = okAction;
        Show();
    }

    public void ShowPopupYesNo(string mess, System.Action yesAction = null, System.Action noAction = null)
    {
        transform.DOComplete();
        btnYes.gameObject.SetActive(true);
        btnNo.gameObject.SetActive(true);
        txtContent.text = mess;
        this.YesAction = yesAction;
        this.NoAction = noAction;
        Show();
    }

    /// <summary>
    /// Runs at Start and after each hide tween, so the next Show reveals only the buttons its
    /// caller activated.
    /// </summary>
    void HiddenAllButton()
    {
        btnOk.gameObject.SetActive(false);
        btnYes.gameObject.SetActive(false);
        btnNo.gameObject.SetActive(false);
    }

    void Hidden()
    {
        transform.DOLocalMoveY(hiddenY, 0.5f).SetEase(Ease.OutSine).OnComplete(HiddenAllButton);
    }

    void Show()
    {
        transform.DOLocalMoveY(showY, 0.5f).SetEase(Ease.OutSine);
    }

    /// <summary>
    /// The hide tween starts before the callback runs.
    /// </summary>
    public void YesClick()
    {
        Hidden();
        if (YesAction != null)
        {
            YesAction();
        }
    }

    public void NoClick()
    {
        Hidden();
        if (NoAction != null)
        {
            NoAction();
        }
    }

    public void OkClick()
    {
        Hidden();
        if (OkAction != null)
        {
            OkAction();
        }
    }
}
