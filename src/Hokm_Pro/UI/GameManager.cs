/*
 * Drives the card table scene. Start loads a banner ad, builds four PlayerUI seats and starts a
 * game, whose hakemChoosing coroutine deals cards round-robin before the first hand begins. Each
 * hand rebuilds the card objects, then either waits for the human to pick the hokm or shows the
 * AI's choice and plays AI moves. Update acts as a one-shot timer: when dirty is set and
 * WAITING_TIME has passed since lastTime, it either gathers the finished trick or advances to the
 * next move. Human clicks arrive through clicked, and OnGUI draws the end-of-game buttons and a
 * dismissible error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Hokm_Pro.Logic;
using GoogleMobileAds.Api;
using Hokm_Pro.Logic.Exceptions;
namespace Hokm_Pro.UI
{
	
	public class GameManager : MonoBehaviour
	{
		/// <summary>
		/// Set to this object in Start.
		/// </summary>
		public static GameManager instance;
		/// <summary>
		/// Together with lastTime, arms a single delayed step that Update consumes and clears.
		/// </summary>
		private bool dirty;
		public GameObject cardSample;
		public GameObject handSample;
		/// <summary>
		/// Scale of cards in hands and gathered tricks; played cards grow to 1.5 times this.
		/// </summary>
		private static Vector3 normalScale = new Vector3(0.05f, 0.1f, 0.1f);
		
		private static Vector3 centerScale = normalScale * 1.5f;
		
		private Hokm hokm;

		private HokmRound hokmRound;
		private List<GameObject> centerCards = new List<GameObject>();

		private List<GameObject> handObjects = new List<GameObject>();
		/// <summary>
		/// Seconds between automatic steps; tween durations are this value, half of it or a quarter
		/// of it.
		/// </summary>
		private float WAITING_TIME=1f;
		private float HAKEM_CHOOSING_WAITING_TIME=0.5f;
		
		/// <summary>
		/// Holds one CardUI per card of the hand and is rebuilt by resetComponents; all card
		/// lookups by Varagh or by game object search this list.
		/// </summary>
		private  List<CardUI> cardUIs;

		private PlayerUI[] playerUIs;

		private float lastTime;
		private List<KindUI> hokmChoosingKinds=new List<KindUI>();
		private KindUI hokmShower=null;
		public AudioSource audioSource;
		public AudioClip flippingSound;
		private string errorMessage=null;

		void OnGUI(){
			// The null check matters because resetAllComponents sets hokmRound to null.
			bool gameOver = hokmRound != null && hokmRound.gameOver();
			if(gameOver){
				GUI.BeginGroup(new Rect(Screen.width / 2 -50, Screen.height /2 -60, 100, 120));
				// A tie counts as Lose, since Win needs strictly more wins.
				string endState = hokmRound.getYourWins()>hokmRound.getTheirWins()?"Win":"Lose";
				GUI.Label(new Rect(0,0,100,20),"You "+endState +"!");
				if(GUI.Button(new Rect(0,20,100,50),"Play Again")){
					// resetAllComponents still reads hokmRound before clearing it, and newGame
					// then creates a new round.
					resetAllComponents();
					newGame();

				}
				if(GUI.Button(new Rect(0,70,100,50),"Quit")){
					resetAllComponents();
					Application.LoadLevel(0);
				}
				GUI.EndGroup();
			}
			if(errorMessage != null){
				// The error is drawn as a button, and clicking it clears the message.
				if(GUI.Button(new Rect(Screen.width/2-150,Screen.height/2-20, 300, 40),errorMessage)){
					errorMessage = null;
				}
			}
		}

		private void Start()
		{
			BannerView bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX",AdSize.SmartBanner,AdPosition.BottomLeft);
			AdRequest request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);	
			// Keeps this manager alive across scene loads.
			DontDestroyOnLoad(gameObject);
			instance = this;
			dirty = true;
			cardUIs = new List<CardUI>();
			playerUIs = new PlayerUI[4];
			// Seat 0 is the human seat, as PlayerUI.redraw shows.
			for (int i = 0; i < 4; i++)
			{
				playerUIs[i] = new PlayerUI(this, i);
			}
			newGame();
		}

		/// <summary>
		/// Destroys the win markers that resetComponents has just rebuilt, and nulls hokmRound so
		/// OnGUI stops showing the game-over panel.
		/// </summary>
		void resetAllComponents(){
			resetComponents();
			foreach(GameObject obj in handObjects){
				Destroy(obj);
			}
			handObjects.Clear();
			hokmRound = null;
		}

		/// <summary>
		/// Destroys every card object and win marker, then creates a fresh CardUI for each card of
		/// the current hokm and one marker per win of each team. Both hokm and hokmRound must
		/// already be set.
		/// </summary>
		private void resetComponents()
		{
			foreach (CardUI ui in cardUIs){
				ui.destroy();
			}
			foreach(GameObject obj in handObjects){
				Destroy(obj);
			}
			cardUIs.Clear();
			handObjects.Clear();
			float counter = 0;
			foreach (Varagh v in hokm.getAllVaraghs())
			{
				// counter grows before it is used, so the first card sits at x -4.8, the next at
				// -4.6, and so on.
				counter += .2f;
				initCard(v, new Vector3(-5 + counter, 2, -11));
			}
			for(int i = 0;i<hokmRound.getYourWins();i++){
				// Your markers step 0.1 along x from -2; theirs, in the next loop, step back along
				// z from 2.3.
				GameObject hand = Instantiate(handSample,new Vector3(-2+(i/10.0f),0,2.3f), Quaternion.Euler(0,180,0)) as GameObject;
				handObjects.Add(hand);
			}
			for(int i = 0;i<hokmRound.getTheirWins();i++){
				GameObject hand = Instantiate(handSample,new Vector3(2,0,2.3f-(i/10.0f)), Quaternion.Euler(0,-90,0)) as GameObject;
				handObjects.Add(hand);
			}
			if(hokmShower != null){
				hokmShower.destroy();
			}
		}

		public void newGame()
		{
			hokmRound = new HokmRound();
			// hokm is set here because the first newHand call runs resetComponents, which reads
			// hokm, before hokm is replaced.
			hokm = hokmRound.newHand();

			StartCoroutine(hakemChoosing());
		
		}

		public Player getPlayer(int index)
		{
			return hokm.getPlayers()[index];
		}

		/// <summary>
		/// Sends each hakemChooser card to seat counter%4, one every 0.5 s, starting from (0,20,0).
		/// The remaining cards are then destroyed, and after a 1 s wait the first real hand starts.
		/// </summary>
		private IEnumerator hakemChoosing()
		{
		
			List<Varagh> varaghs=hokmRound.hakemChooser();
			int counter=0;
			Vector3 sourceDim = new Vector3(0,20,0);
			List<CardUI> cards=new List<CardUI>();
			foreach (Varagh v in varaghs){
				// Keeps at most five dealt cards on screen; when a sixth arrives, the oldest is
				// destroyed.
				if(cards.Count>4){
					CardUI r = cards[0];
					cards.RemoveAt(0);
					r.destroy();
				}
				int turn =counter%4;
				CardUI cui=new CardUI(this,v,sourceDim);
				playerUIs[turn].moveCardToCenter(cui);
				cards.Add(cui);
				
				yield return new WaitForSeconds(HAKEM_CHOOSING_WAITING_TIME);
				
				counter++;
				
			}
			foreach(CardUI c in cards){
				c.destroy();
			}
			yield return new WaitForSeconds(WAITING_TIME);
			// moveCardToCenter added these temporary cards to centerCards; clearing the list stops
			// handGather from tweening objects that were already destroyed.
			centerCards.Clear();
			newHand();

		}

		/// <summary>
		/// Shows the full-screen ad when it is available and rebuilds the card objects, then takes
		/// the next hand from the round. If seat 0 is hakem, the four Jens choices wait for
		/// clicked; otherwise the hokm is shown and play begins.
		/// </summary>
		private void newHand(){
			showAdadFullScreenAd();
			resetComponents();
			
			hokm = hokmRound.newHand();
			
			synchWithLogic();
			if(hokm.getHakem()==0){ //HUMAN IS HAKEM
				showHokmChooser();
			}else{
				setHokmBackground();
				procedeMoves();
			}
		}


		
		private void setHokmBackground(){
			hokmShower = new KindUI(this,hokm.getHokm(),new Vector3(0f,.1f,0f));
		}
		private void showHokmChooser(){
			for (int i = 0; i < 4; i++)
			{
				
				// Choices are laid out at x -2, -0.9, 0.2 and 1.3.
				Jens jen = Jens.getJens(i);
				KindUI kui=new KindUI(this,jen,new Vector3(-2+i*1.1f,.1f,0));
				hokmChoosingKinds.Add(kui);
			}
		}
		
		
		private void synchWithLogic()
		{
			foreach(PlayerUI pui in playerUIs){
				pui.redraw();
			}
		}

		/// <summary>
		/// When it is an AI's turn, the AI plays one card and that card is animated from its seat.
		/// The turn is read before doLevelAI so the animation uses the seat that made the move.
		/// </summary>
		private void procedeMoves(){

			if(hokm.state != GameState.HandGather){
				if(!hokm.isTurnOfHuman()){
				
					
					try{
						int turn=hokm.getTurn();
						Varagh v = hokm.doLevelAI();
						playerUIs[turn].moveCardToCenter(getCardUIFromCard(v));
					}catch(System.Exception){
						return ;
					}
				}
			}
			// Arms the timer while a gather or AI move is pending; on the human's turn nothing is
			// armed, and play resumes only through clicked.
			if(hokm.state == GameState.HandGather||!hokm.isTurnOfHuman()){
				handGatherStart();
			}

		}

	
		private void handGatherStart()
		{
			lastTime= Time.time;
			dirty=true;
		}

		/// <summary>
		/// An even turn seat (0 or 2) sends the trick near (-1+offset, _, 2); an odd one sends it
		/// to x 2. offset is that seat's hand count divided by 10, so 3 hands gives 0.3. After the
		/// gather, either the round records the hand and starts a new one (or finishes), or the
		/// state advances and the next move is played.
		/// </summary>
		private void handGather()
		{
			bool wins = hokm.getTurn() % 2 == 0;
			float offset = hokm.getPlayers()[hokm.getTurn()].getHands()/10f;
			foreach(GameObject obj in centerCards)
			{
				
				
				Vector3 target = wins ? new Vector3(-1 + offset, .1f + offset/10, 2f) : new Vector3(2, .1f + offset/10, offset);
				Vector3 rot = wins ? new Vector3(0,0, 180) : new Vector3(0,90, 180);
				iTween.MoveTo(obj,target, WAITING_TIME / 2);
				iTween.RotateTo(obj, rot, WAITING_TIME/2);
				iTween.ScaleTo(obj, normalScale, WAITING_TIME / 2);
			}
			// Cleared so the next trick starts from an empty list.
			centerCards.Clear();
			hokm.checkForFinish();

			if(hokm.state == GameState.Finish){
				hokmRound.finishHand();
				if(hokmRound.gameOver()){// One Team Won the game
					finish();
				}else{
					newHand();
				}
				return;
			}
			hokm.nextState();
			synchWithLogic();
			procedeMoves();
		}


		private void finish(){
			Debug.Log("finish");
		}




		private void animate()
		{
		}


		private void initCard(Varagh v, Vector3 dim)
		{	

			// Registering the card in cardUIs lets getCardUIFromCard find it.
			CardUI card=new CardUI(this,v,dim);
			cardUIs.Add(card);
		}

		private void drawCard(Varagh v, Vector3 dim, Vector3 rot)
		{
			GameObject cardObject = getCardGameObject(v);
			cardObject.transform.position = dim;
			cardObject.transform.rotation = Quaternion.Euler(rot);
		}

		public CardUI getCardUIFromCard(Varagh varagh)
		{
			// Matches using Varagh.Equals and returns null if no CardUI holds that card.
			return cardUIs.Find(cardui => cardui.getCard().Equals(varagh));
		}

		private void Update()
		{
			// Fires at most once per arming, and only after WAITING_TIME has elapsed.
			if(dirty&&Time.time-lastTime>WAITING_TIME){
				dirty=false;
				if(hokm.state==GameState.HandGather){
					handGather();
				}else{
					procedeMoves();
				}
			}
		}

		public void clicked(GameObject target )
		{
			errorMessage = null;
			
			// The click hits a child collider, so the parent is what gets compared with the card
			// and choice objects.
			GameObject cardGameObject = target.transform.parent.gameObject;
			Debug.Log("clicked "+cardGameObject+" state: "+hokm.state);
			CardUI ui = cardUIs.Find(cardui => cardui.getGameObject().Equals(cardGameObject));
			if(ui!=null){
				// Cards are only playable on the human's turn within a trick: after trumps are chosen
				// and once the previous trick is gathered.
				if(hokm.getTurn()==0 &&hokm.state >= GameState.FirstTurn &&hokm.state <= GameState.ForthTurn){
					Varagh varagh = ui.getCard();
					
					// Only cards in the human's own hand can be played; any other card shows an
					// error.
					if(hokm.getHPlayer().getVaraghs().Contains(varagh)){
						moveCardHuman(varagh);
					}else{
						showError("Please touch YOUR cards!");
					}
				}
			}else{

				// During HokmChoosing, a click on a non-card object is matched against the Jens
				// choices. The choice's index sets the hokm, and the choice objects are replaced
				// by the chosen hokm display.
				if(hokm.state == GameState.HokmChoosing){
					KindUI kui = hokmChoosingKinds.Find(kindui => kindui.getGameObject().Equals(cardGameObject));
					if(kui != null){
						hokm.setHokm(kui.getKind().getIndex());
						Debug.Log("clicked "+cardGameObject+" state: "+hokm.state);
						foreach( KindUI k in hokmChoosingKinds){
							k.destroy();
						}
						hokmChoosingKinds.Clear();
						setHokmBackground();
						synchWithLogic();	
					}
				}
			}
		}


		private GameObject getCardGameObject(Varagh varagh)
		{
			return getCardUIFromCard(varagh).getGameObject();
		}
		
		/// <summary>
		/// Adding obj to centerCards lets handGather sweep it later. The move takes 1 s, the
		/// rotation 0.5 s and the growth 0.25 s.
		/// </summary>
		public void moveCardToCenter(CardUI card,Vector3 dist){
			GameObject obj = card.getGameObject();
			centerCards.Add(obj);
			
			iTween.MoveTo(obj, dist, WAITING_TIME );
			iTween.RotateTo(obj, Vector3.zero, WAITING_TIME / 2);
			iTween.ScaleTo(obj, centerScale, WAITING_TIME / 4);
			
			audioSource.PlayOneShot(flippingSound);
		}
		private void humanChooseHokm(KindUI kindUI){
			
		}
		
		private void moveCardHuman(Varagh varagh)
		{
			try{
				// The card is animated and the timer armed only if the logic accepts the move; a
				// HokmException shows its message instead.
				hokm.doLevelWithVaragh(varagh);
				playerUIs[0].moveCardToCenter(getCardUIFromCard(varagh));
				dirty=true;
				lastTime = Time.time;
			}catch(HokmException e){
				showError(e.GetMessage());
			}
		}
		public void showError(string message){
			errorMessage = message;
		}
		
		public void showAdadFullScreenAd(){
			// Does nothing when no plugin instance exists.
			if(AdadPlugin.instance != null){
				AdadPlugin.instance.ShowFullScreen();
			}
		}


	}
}
