/*
 * Slows the camera while the player is on the huge monster's attacking road inside this trigger,
 * and starts the monster's attack when the player leaves it. OnTriggerEnter sets isSlowCamera, and
 * Update polls that flag so the first touch or arrow key press restores normal time scale.
 * OnTriggerExit checks mode, height, monster state and player health before starting the attack,
 * then disables its own box collider.
 */
using UnityEngine;

public class HugeMonsterStartAttackTrigger : MonoBehaviour {
    private Player playerScript;
    [SerializeField]
    private HugeMonster monster;
    private bool isSlowCamera = false;


	void Start () {
        playerScript = Player.sharedPlayer();
        // An inspector value wins; otherwise the HugeMonster must sit on the grandparent, and a
        // missing parent throws here.
        if (monster == null) {
            monster = (transform.parent.parent.GetComponent<HugeMonster>());
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        if (isSlowCamera)
        {
            // Only the first touch is read, and only its Began phase ends the slow camera.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        monster.ReturnToNormalTimeScale();
                        isSlowCamera = false;
                        break;
                    case TouchPhase.Ended:
                        break;
                    case TouchPhase.Stationary:
                        break;
                    case TouchPhase.Moved:
                        break;
                    case TouchPhase.Canceled:
                        break;
                }
            }
            if (Input.GetKeyDown("left") || Input.GetKeyDown("right") || Input.GetKeyDown("up") || Input.GetKeyDown("down"))
            {
                monster.ReturnToNormalTimeScale();
                isSlowCamera = false;
            }
        }
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "PlayerNoumenon")
		{
            
            // Fetched again in case it was still null after Start.
            if (playerScript == null)
            {
                playerScript = Player.sharedPlayer();
            }
            int fengyinIndex = monster.GetAttackingRoadIndex();
            int playerIndex = playerScript.GetComponent<BasicLeftRigthMovement>().GetNowRoadIndex();
            // In these cases isSlowCamera keeps whatever value it already had.
            if (playerScript.impactReady || playerScript.feverModeManager.isInFever)
            {
                return;
            }
            if (!playerScript.isControl) {
                return;
            }
            // For example, both indices equal to 1 slows the camera, while player 0 and monster 1
            // clears the flag.
            if (playerIndex == fengyinIndex)
            {
                monster.StartHugeMonsterSlowCamera();
                isSlowCamera = true;
            }
            else {
                isSlowCamera = false;
            }
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "PlayerNoumenon")
		{
            bool isCorrect = false;
            monster.hugeAttacingTriggerFengLuEnabled();
            // In fever the monster must be above y 3000, otherwise below it, so at exactly 3000
            // isCorrect stays false in both modes.
            if (playerScript.feverModeManager.isInFever)
            {
                if (monster.gameObject.transform.position.y > 3000)
                {
                    isCorrect = true;
                }
            }
            else {
                if (monster.gameObject.transform.position.y < 3000)
                {
                    isCorrect = true;
                }
            }
			if(monster.mosterState == MonsterState.WARNING && playerScript.ingamedatamanager.getBlood()> 0 && isCorrect){
                // During the newbie guide, meaning any index other than -1, the player does not
                // need control.
                if (playerScript.isControl || JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetGuideIndex() != -1)
                {
                    if (!playerScript.fallDie && !playerScript.crashDie)
                    {
                        monster.ReturnToNormalTimeScale();
                        monster.StartStatusToAttacking();
                    }
                }
			}
			// Runs on every player exit, whether or not the attack started.
			transform.GetComponent<BoxCollider>().enabled = false;
		}
	}
		
}
