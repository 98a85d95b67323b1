/*
 * Keeps a list of layer objects under this transform, one per index, and parents screens into
 * them. It starts with three layers and creates more when a higher index is requested. Layer i
 * sits at z = -100 * i, and each canvas in a screen gets a plane distance of 500 - 100 * i plus
 * its old distance modulo 100. For example, layer 2 gets z -200 and plane distance 300.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
    public class LayersView : View
    {
        private const int STARTING_NUM_LAYERS = 3;
        private const int LAYER_Z_DISTANCE = 100;
        private const int CAMERA_POSITION = 500;
		public GameObject LayerObject;
		public Signal<GameObject> OnNewLayerCreatedSignal = new Signal<GameObject>();

		/// <summary>
		/// The list index equals the layer number, so each new layer is named after the count
		/// before it is added: Layer0, Layer1, and so on.
		/// </summary>
		private readonly List<GameObject> Layers = new List<GameObject>();

		protected override void Start()
		{
			for( int i = 0; i < STARTING_NUM_LAYERS; i++ )
			{
				CreateLayer();
			}
		}

		private void CreateLayer()
		{
			GameObject layerGO = Instantiate(LayerObject);
			layerGO.name = "Layer" + Layers.Count;
			layerGO.transform.SetParent(transform, false);
			Layers.Add(layerGO);

			OnNewLayerCreatedSignal.Dispatch(layerGO);
		}

		/// <summary>
		/// Missing layers are created in order up to the requested index. Asking for layer 5 while
		/// three exist creates layers 3, 4 and 5, and each one dispatches OnNewLayerCreatedSignal.
		/// </summary>
		public void AddScreenToLayer( GameObject screen, int layer )
		{
			while( layer >= Layers.Count )
			{
				CreateLayer();
			}

			// A screen already under this layer returns early, so its depth, plane distances and
			// alpha are not reset.
			if( screen.transform.IsChildOf(Layers[layer].transform) )
			{ 
				return;
			}

			screen.transform.SetParent(Layers[layer].transform);
		    SetupScreensLayerSorting(screen, layer);

            // Only a CanvasGroup on the screen root is made fully opaque.
            CanvasGroup canvasGroup = screen.GetComponent<CanvasGroup>();
			if( canvasGroup != null )
			{
				canvasGroup.alpha = 1;
			}
		}

        private static void SetupScreensLayerSorting(GameObject screen, int layer)
        {
            SetZDepth(screen, layer);
            SetupCanvasPlaneDistances(screen, layer);
        }

        private static void SetupCanvasPlaneDistances(GameObject screen, int layer)
        {
            var canvases = screen.GetComponentsInChildren<Canvas>();
            foreach (var canvas in canvases)
            {
                //Reset planeDistance because RenderMode.WorldSpace and RenderMode.ScreenSpaceCamera using planeDistance as value relative to camera position
                //which makes it different for every layer
                canvas.planeDistance = canvas.planeDistance % LAYER_Z_DISTANCE;
                canvas.planeDistance += GetPlaneDistance(layer);
            }
        }

        private static void SetZDepth(GameObject screen, int layerIndex)
        {
            var currentPosition = screen.transform.position;
            screen.transform.position = new Vector3(currentPosition.x, currentPosition.y, GetLayerZAxis(layerIndex));
        }

        public static int GetPlaneDistance(int layerIndex)
        {
            //Main camera z coordinate
            return GetLayerZAxis(layerIndex) + CAMERA_POSITION; 
        }

        private static int GetLayerZAxis(int layerIndex)
        {
            return LAYER_Z_DISTANCE * -layerIndex;
        }
    }
}
