/*
 * Sets this card's sprite from GameController's list by matching the GameObject name, hides the
 * card at Start and shows it from the first FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using Observer;

public class CardImage : MonoBehaviour {

    public static CardImage instance;

    public Image ImageCard;

    public CanvasGroup canvasGroup;

    private void Awake()
    {

    }
    // Use this for initialization
    void Start () {

        // If several sprites match, the last one wins; if none match, the sprite is left
        // unchanged.
        foreach (Sprite ISprite in GameController.instance.ListImageCard)
        {
            if (this.gameObject.name == ISprite.name)
            {
                ImageCard.sprite = ISprite;
            }
        }
        canvasGroup.alpha = 0f;
        _MakeInstance();
	}

    void _MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void FixedUpdate () {
        canvasGroup.alpha = 1;
    }
}
