/*
 * Maps this object's mesh onto one cell block of a texture atlas cut into Tiles by Tiles cells,
 * then removes itself. Cell coordinates are scaled by 1/Tiles: kolona 2, red 1, size 1x1, Tiles 8
 * gives u 0.25 to 0.375 and v 0.125 to 0.25.
 */
using UnityEngine;

public class Atlas : MonoBehaviour {
		public int red;
		public int kolona;

		public int duzina = 1;
		public int visina = 1;

		public float Tiles = 8.0f;

		private Vector2 uvv1;
		private Vector2 uvv2;
		private Vector2 uvv3;
		private Vector2 uvv4;

		// Use this for initialization
		void Start ()
		{
				uvv1.x = kolona * (1.0f / Tiles);
				uvv1.y = red * (1.0f / Tiles);

				uvv2.x = (kolona + duzina) * (1.0f / Tiles);
				uvv2.y = red * (1.0f / Tiles);

				uvv3.x = (kolona + duzina) * (1.0f / Tiles);
				uvv3.y = (red + visina) * (1.0f / Tiles);

				uvv4.x = kolona * (1.0f / Tiles);
				uvv4.y = (red + visina) * (1.0f / Tiles);

                MeshFilter mf = gameObject.GetComponent<MeshFilter>();
                Mesh mesh = mf.mesh;

                // Order is lower-left, lower-right, upper-left, upper-right; Unity needs the uv
                // array to match the mesh's vertex count, so the mesh must have four vertices.
                mesh.uv = new Vector2[] { uvv1, uvv2, uvv4, uvv3 };


               

                // Only this component is removed; the UVs already written stay on the mesh.
                Destroy(this);
		}

}
