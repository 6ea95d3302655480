/*
 * Shows one Jens as a card-shaped object. It clones manager.cardSample at the given spot, turned
 * 180° about y and scaled to 0.1, and textures it from the Resources asset named by the Jens's
 * ToString. GameManager matches clicks against getGameObject and calls destroy to remove it.
 */
using Hokm_Pro.Logic;
using UnityEngine;
namespace Hokm_Pro.UI
{
	public class KindUI
	{
		private Jens kind;
		private GameObject gameObject;
		private GameManager manager;
		public KindUI (GameManager manager,Jens kind,Vector3 dim)
		{
			this.manager=manager;
			this.kind=kind;
			GameObject card = GameObject.Instantiate(manager.cardSample, dim, Quaternion.Euler(0,180,0)) as GameObject;
			Material m = card.GetComponentInChildren<Renderer>().material;
			card.transform.localScale = new Vector3(.1f, .1f, .1f);
			
			Texture tex = Resources.Load(kind.ToString(), typeof(Texture2D)) as Texture;
			m.mainTexture = tex;
			this.gameObject=card;
			
		}

		public void destroy(){
			GameObject.Destroy(gameObject);
		}

		public Jens getKind ()
		{
			return kind;
		}

		public GameObject getGameObject ()
		{
			return gameObject;
		}

	}
}
