/*
 * Shows a reload prompt while GameController.bullet is 0 and hides it otherwise. A click sends
 * "Recharge" to the GameController object.
 */
using UnityEngine;

public class Recharge : MonoBehaviour

{
     GameObject gc;

    GameController control;

    bool isAnim;

	void Start()
	{
		gc = GameObject.FindGameObjectWithTag("GameController");

        
	}

    void Update()
    {
        if (GameController.bullet == 0)
        {

            // isAnim makes sure the children and the TweenScale change only when the bullet count
            // switches between zero and non-zero, not on every frame.
            if (!isAnim)
            {

                NGUITools.SetActiveChildren(gameObject, true);

                gameObject.GetComponent<TweenScale>().enabled = true;


                isAnim = true;
            }
        }
        else
        {
            if (isAnim)
            {
                NGUITools.SetActiveChildren(gameObject, false);

                gameObject.GetComponent<TweenScale>().enabled = false;

                // Scale is reset to 1 because stopping the tween can leave it partway.
                gameObject.transform.localScale = new Vector3(1, 1, 1);

                isAnim = false;

            }
        }

    }


	void OnClick()
	{

       gc.SendMessage("Recharge");
	}
}
