// Stand-in for the Unity engine: Terrain and TerrainData. TerrainData really stores its heights,
// alphamaps (one layer per splat prototype) and detail layers, so a copy is a copy; nothing is drawn.
namespace UnityEngine
{
	public class SplatPrototype { public Texture2D texture; }
	public class DetailPrototype { }
	public class TreePrototype { }
	public struct TreeInstance { }

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
		/// <summary>
		/// Does nothing; Unity pushes pending height changes to the rendered terrain.
		/// </summary>
		public void Flush() { }
	}

	public class TerrainData : Object
	{
		float[,] heights = new float[33, 33];
		float[,,] alphamaps = new float[16, 16, 0];
		int[][,] details = new int[0][,];
		SplatPrototype[] splats = new SplatPrototype[0];
		DetailPrototype[] detailKinds = new DetailPrototype[0];

		public Vector3 size;
		public float wavingGrassStrength, wavingGrassAmount, wavingGrassSpeed;
		public Color wavingGrassTint;
		public TreeInstance[] treeInstances = new TreeInstance[0];
		public TreePrototype[] treePrototypes = new TreePrototype[0];
		public int baseMapResolution;
		public int detailWidth { get; private set; } = 16;
		public int detailHeight { get { return detailWidth; } }

		public int heightmapResolution
		{
			get { return heights.GetLength(0); }
			// Any value becomes the side as given; Unity snaps it to a power of two plus one and
			// clamps it.
			set { heights = new float[value, value]; }
		}
		public int heightmapWidth { get { return heights.GetLength(1); } }
		public int heightmapHeight { get { return heights.GetLength(0); } }

		public int alphamapResolution
		{
			get { return alphamaps.GetLength(0); }
			set { alphamaps = new float[value, value, splats.Length]; }
		}
		public int alphamapWidth { get { return alphamaps.GetLength(1); } }
		public int alphamapHeight { get { return alphamaps.GetLength(0); } }

		public SplatPrototype[] splatPrototypes
		{
			get { return splats; }
			set { splats = value; alphamaps = new float[alphamapResolution, alphamapResolution, value.Length]; }
		}

		public DetailPrototype[] detailPrototypes
		{
			get { return detailKinds; }
			set { detailKinds = value; SetDetailResolution(detailWidth, 8); }
		}

		public void SetDetailResolution(int detailResolution, int resolutionPerPatch)
		{
			// resolutionPerPatch is ignored, and every layer is recreated empty, so planted
			// details are lost; Unity uses it as the detail patch size.
			detailWidth = detailResolution;
			details = new int[detailKinds.Length][,];
			for (int i = 0; i < details.Length; i++) details[i] = new int[detailResolution, detailResolution];
		}

		/// <summary>Arrays are indexed [y, x], as in Unity.</summary>
		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			float[,] r = new float[height, width];
			for (int y = 0; y < height; y++) for (int x = 0; x < width; x++) r[y, x] = heights[yBase + y, xBase + x];
			return r;
		}

		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			for (int y = 0; y < values.GetLength(0); y++) for (int x = 0; x < values.GetLength(1); x++) heights[yBase + y, xBase + x] = values[y, x];
		}

		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			float[,,] r = new float[height, width, splats.Length];
			for (int i = 0; i < height; i++) for (int j = 0; j < width; j++) for (int k = 0; k < splats.Length; k++) r[i, j, k] = alphamaps[y + i, x + j, k];
			return r;
		}

		public void SetAlphamaps(int x, int y, float[,,] map)
		{
			for (int i = 0; i < map.GetLength(0); i++) for (int j = 0; j < map.GetLength(1); j++) for (int k = 0; k < map.GetLength(2); k++) alphamaps[y + i, x + j, k] = map[i, j, k];
		}

		/// <summary>The detail layers with anything planted in the region.</summary>
		public int[] GetSupportedLayers(int xBase, int yBase, int totalWidth, int totalHeight)
		{
			System.Collections.Generic.List<int> layers = new System.Collections.Generic.List<int>();
			for (int l = 0; l < details.Length; l++)
			{
				int[,] d = GetDetailLayer(xBase, yBase, totalWidth, totalHeight, l);
				foreach (int v in d) if (v != 0) { layers.Add(l); break; }
			}
			return layers.ToArray();
		}

		public int[,] GetDetailLayer(int xBase, int yBase, int width, int height, int layer)
		{
			int[,] r = new int[height, width];
			for (int y = 0; y < height; y++) for (int x = 0; x < width; x++) r[y, x] = details[layer][yBase + y, xBase + x];
			return r;
		}

		public void SetDetailLayer(int xBase, int yBase, int layer, int[,] values)
		{
			for (int y = 0; y < values.GetLength(0); y++) for (int x = 0; x < values.GetLength(1); x++) details[layer][yBase + y, xBase + x] = values[y, x];
		}
	}
}
