/*
 * Pairs a card with a scene object cloned from manager.cardSample. The first renderer gets the
 * card's face texture and the second gets the shared back texture. draw moves and rotates the
 * object. destroy removes it and clears the reference, after which draw has no object to use.
 * getNameOfCard builds the resource name that Resources.Load looks up for the face.
 */
using System;
using Hokm_Pro.Logic;
using UnityEngine;

namespace Hokm_Pro.UI
{
    public class CardUI
    {
        private Varagh card;
        private GameObject gameObject;
        private GameManager manager;

        public CardUI(GameManager manager, Varagh v, Vector3 dim)
        {
            this.manager = manager;
            card = v;
            GameObject cardObject = (GameObject)GameObject.Instantiate(manager.cardSample, dim, Quaternion.identity);
            Material faceMaterial = cardObject.GetComponentInChildren<Renderer>().material;
            Texture faceTexture = (Texture)Resources.Load(getNameOfCard(v), typeof(Texture2D));
            faceMaterial.mainTexture = faceTexture;
            // Index 1 of the child renderers is taken as the back face, so the cardSample prefab
            // needs at least two renderers.
            Material backMaterial = cardObject.GetComponentsInChildren<Renderer>()[1].material;
            Texture backTexture = (Texture)Resources.Load("Deck-2-Carpet", typeof(Texture2D));
            backMaterial.mainTexture = backTexture;
            gameObject = cardObject;
        }

        public void destroy()
        {
            GameObject.Destroy(gameObject);
            gameObject = null;
        }

        public GameObject getGameObject()
        {
            return gameObject;
        }

        public Varagh getCard()
        {
            return card;
        }

        public void draw(Vector3 dim, Vector3 rot)
        {
            gameObject.transform.position = dim;
            gameObject.transform.rotation = Quaternion.Euler(rot);
        }

        /// <summary>
        /// Numbers 11 to 14 become jack, queen, king and ace, and other numbers use Adad's own
        /// text. Numbers 11 to 13 also get a trailing 2: DEL numbered 12 gives queen_of_hearts2,
        /// while PIK numbered 14 gives ace_of_spades.
        /// </summary>
        public static string getNameOfCard(Varagh varagh)
        {
            string adad = varagh.getAdad().ToString();
            switch (varagh.getAdad().getNumber())
            {
                case 11:
                    adad = "jack";
                    break;
                case 12:
                    adad = "queen";
                    break;
                case 13:
                    adad = "king";
                    break;
                case 14:
                    adad = "ace";
                    break;
            }
            string jens = varagh.getJens().ToString();
            string remain = String.Empty;
            if (varagh.getAdad().getNumber() < 14 && varagh.getAdad().getNumber() > 10)
            {
                remain = "2";
            }
            return adad + "_of_" + jens + remain;
        }
    }
}
