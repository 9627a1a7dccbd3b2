/*
 * Steps through instruction pages, each showing a text, an optional sprite and an optional
 * animator state. Awake wires the back and next buttons and keeps their default sprites, and
 * OnEnable restarts at page 0. Next and Back move _index by one and call Click. Click either sends
 * the panel switcher to "home" when the index leaves the range, or sets the button sprites for the
 * first or last page and renders the page.
 */
using dorlavan.extensions.pagecontroller.api;
using robotlegs.bender.extensions.eventDispatcher.api;
using robotlegs.bender.extensions.mediatorMap.api;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;
using UnityEngine;
using UnityEngine.UI;

public class InstructionsButton : EventView, IEventView, IView, IPageView {
    [SerializeField]
    private Text _text;

    [SerializeField]
    private string[] _instructions;

    [SerializeField]
    private Sprite[] _sprites;

    [SerializeField]
    private string[] _animations;

    [SerializeField]
    private Button backButton;

    [SerializeField]
    private Button nextButton;

    [SerializeField]
    private Sprite homeSprite;

    [SerializeField]
    private PanelSwitcher panelSwitcher;

    [SerializeField]
    private Image imageHolder;

    [SerializeField]
    private Animator animator;

    /// <summary>
    /// Default sprites read from the buttons in Awake, restored on any page that is not the first
    /// or last.
    /// </summary>
    private Sprite backSprite, nextSprite;

    private int _index;

    private void Awake() {
        nextButton.onClick.AddListener(Next);
        backButton.onClick.AddListener(Back);
        nextSprite = nextButton.image.sprite;
        backSprite = backButton.image.sprite;
    }

    public void OnEnable()
    {
        Debug.Log("On enable");
        // Re-enabling restarts at the first page; with no instructions nothing is rendered.
        _index = 0;
        if(_instructions.Length > 0)
            Click();
    }

    private void Next() {
        _index++;
        Click();
    }

    private void Back() {
        _index--;
        Click();
    }

    protected void Click() {
        // Stepping back from page 0 or forward past the last page opens the home panel, and _index
        // keeps that out-of-range value until OnEnable resets it.
        if (_index < 0) {
            panelSwitcher.OpenPanel("home");
        }
        else if (_index >= _instructions.Length) {
            panelSwitcher.OpenPanel("home");
        }
        else {
            if (_index == 0) {
                
                backButton.image.sprite = homeSprite;
            } else {
                backButton.image.sprite = backSprite;
            }

            // With one instruction, page 0 is both first and last, so both buttons show the home
            // sprite.
            if (_index >= _instructions.Length - 1) {
                nextButton.image.sprite = homeSprite;
            } else {
                nextButton.image.sprite = nextSprite;
            }
            
            Render();
        }
    }

    private void Render() {
        RenderText();
        RenderImage();
        RenderAnimation();
    }

    private void RenderText() {
        _text.text = _instructions[_index];
    }

    private void RenderImage() {
        Sprite newSprite = null;
        // There may be fewer sprites than instructions; a missing or null entry hides the image.
        if(_sprites.Length > _index)
            newSprite = _sprites[_index];
        if (newSprite != null) {
            imageHolder.enabled = true;
            imageHolder.sprite = newSprite;
            imageHolder.preserveAspect = true;
        } else {
            imageHolder.enabled = false;
        }
    }

    private void RenderAnimation() {
        string newAnim = _animations[_index];
        // A null or empty state name hides the animator object; otherwise CrossFade with zero
        // duration jumps straight to the start of the named state on layer 0.
        if (newAnim != null && newAnim != string.Empty) {
            animator.gameObject.SetActive(true);
            animator.CrossFade(newAnim, 0, 0, 0);
        } else {
            animator.gameObject.SetActive(false);
        }
    }

	protected  override void OnDestroy() {
        base.OnDestroy();
        nextButton.onClick.RemoveListener(Next);
		backButton.onClick.RemoveListener(Back);
	}

    /// <summary>
    /// Explicit interface members expose the base view's gameObject and dispatcher under the page
    /// and event view interfaces.
    /// </summary>
    GameObject IPageView.gameObject { get { return gameObject; } }

    IEventDispatcher IEventView.dispatcher
    {
        get { return dispatcher; }
        set { dispatcher = value; }
    }
}
