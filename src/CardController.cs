/*
 * Lifts a card's first child when the card is selected and lowers it when deselected, keeping a
 * per-card moved flag in step with PlayerController's listCardSelect. A click toggles the card: an
 * unraised card may first fetch suggested cards when nothing is selected, then rises and is added;
 * a raised card drops and is removed. Update also lifts any card whose Index is in listCardSelect
 * while _isSelectTG is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Observer;

public class CardController : MonoBehaviour
{
    public OfflineBaseCard _OfflineCard;

    public int _Player;

    /// <summary>
    /// Guards against lifting twice and tells clickSellect which way to toggle.
    /// </summary>
    bool moved;
    // Use this for initialization
    void Start()
    {
        Transform trans = this.gameObject.transform.parent;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerController.instance._isSelectTG)
        {
            for (int i = 0; i < PlayerController.instance.listCardSelect.Count; i++)
            {
                if (_OfflineCard.Index == PlayerController.instance.listCardSelect[i].Index)
                {
                    if (!moved)
                    {
                        // The lift scales with screen height: 25 units at 720 pixels tall, 37.5 at
                        // 1080.
                        transform.GetChild(0).gameObject.transform.position = new Vector3(transform.position.x, transform.position.y + Screen.height / 720.0f * 25f, transform.position.z);
                        moved = true;
                    }

                }
            }

        }
    }

    public void clickSellect()
    {
        if (!moved)
        {
            // Suggestions are fetched only for the first card of an empty selection.
            if (PlayerController.instance.listCardSelect != null && PlayerController.instance.listCardSelect.Count == 0)
            {
                if (PlayerController.instance.SuggestCardForPlayer(_OfflineCard) != null)
                {
                    // A null or empty suggestion leaves listCardTG unchanged.
                    if (PlayerController.instance.SuggestCardForPlayer(_OfflineCard).Count != 0)
                    {
                        PlayerController.instance.listCardTG = new List<OfflineBaseCard>();
                        PlayerController.instance.listCardTG = PlayerController.instance.SuggestCardForPlayer(_OfflineCard);
                    }
                }
            }
            // StartCoroutine returns at the first yield, so SelectCard runs before the lift is
            // applied.
            StartCoroutine(_moveUp());
            PlayerController.instance.SelectCard(_OfflineCard, PlayerController.instance.listCardSelect);
        }
        else
        {
            StartCoroutine(_moveDown());
            PlayerController.instance.RemoveCard(_OfflineCard, PlayerController.instance.listCardSelect);
        }
    }

    IEnumerator _moveUp()
    {
        yield return new WaitForSeconds(0f);
        if (!moved)
        {
            this.transform.GetChild(0).gameObject.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + Screen.height / 720.0f * 25f, this.transform.position.z);
            moved = true;
        }
    }

    IEnumerator _moveDown()
    {
        yield return new WaitForSeconds(0f);
        if (moved)
        {
            // Lowering puts the child back on the parent's position, which is taken as its resting
            // place.
            this.transform.GetChild(0).gameObject.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
            moved = false;
        }
    }
}
