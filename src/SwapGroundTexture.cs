/*
 * Paints a terrain at runtime. Start stores the original TerrainData, installs the copy from
 * cloneTerrainData and inverts the weights of the first two splat layers. Update then overwrites
 * one rectangle of splat weights and one rectangle of heights every frame, using the public
 * fields, and OnDestroy puts the stored data back. Because the fields are read every frame,
 * changing them moves or resizes the painted patch.
 */
using UnityEngine;

/// <summary>
/// Works on a clone of the TerrainData so runtime painting does not write into the shared asset.
/// Puts the original back when destroyed.
/// </summary>
public class SwapGroundTexture : MonoBehaviour
{
	[SerializeField] private Terrain terrain;
	private TerrainData initialTerrainData;

	public int textureId;
	public float textureAlpha;
	public int initX;
	public int initY;
	public int batchTextureWidth;
	public int batchTextureHeight;
	
	public float terrainHeight;
	public int batchHeightWidth;
	public int batchHeightHeight;
	
	/// <summary>
	/// Builds a new TerrainData and moves over resolution, size, grass settings, prototypes,
	/// heights, splat weights and detail layers. Resolutions and splat prototypes are set before
	/// the arrays are written, because SetHeights and SetAlphamaps size their data from those
	/// settings.
	/// </summary>
	private static TerrainData cloneTerrainData(TerrainData src)
	{
		TerrainData res = new TerrainData();
		
		res.heightmapResolution = src.heightmapResolution;
		res.size = new Vector3(src.size.x, src.size.y, src.size.z);
		
		res.wavingGrassStrength = src.wavingGrassStrength;
		res.wavingGrassAmount = src.wavingGrassAmount;
		res.wavingGrassSpeed = src.wavingGrassSpeed;
		res.wavingGrassTint = new Color(src.wavingGrassTint.r, src.wavingGrassTint.g, src.wavingGrassTint.b, src.wavingGrassTint.a);
		
		res.detailPrototypes = new DetailPrototype[src.detailPrototypes.Length];
		for (int i=0; i < res.detailPrototypes.Length; i++)
		{
			res.detailPrototypes[i] = src.detailPrototypes[i];
		}
		
		res.treeInstances = new TreeInstance[src.treeInstances.Length];
		for (int i =0; i < res.treeInstances.Length; i++)
		{
			res.treeInstances[i] = src.treeInstances[i];
		}
		
		res.treePrototypes = new TreePrototype[src.treePrototypes.Length];
		for (int i = 0; i < res.treePrototypes.Length; i++)
		{
			res.treePrototypes[i] = src.treePrototypes[i];
		}
		
		res.alphamapResolution = src.alphamapResolution;
		res.baseMapResolution = src.baseMapResolution;
		
		Debug.Log(src.splatPrototypes.Length);
		
		res.splatPrototypes = src.splatPrototypes;
		
		for (int i =0; i < src.splatPrototypes.Length; i++) {
			Debug.Log(src.splatPrototypes[i].texture.name);
		}			
		
		float[,] heights = src.GetHeights(0, 0, src.heightmapWidth, src.heightmapHeight);
		float[,] resHeights = new float[heights.GetLength(0), heights.GetLength(1)];
		
		for (int i = 0; i < resHeights.GetLength(0); i++) {
			for (int j = 0; j < resHeights.GetLength(1); j++) {
				resHeights[i,j] = heights[i,j];
			}
		}
		
		res.SetHeights(0, 0, resHeights);
		
		float[,,] textures = src.GetAlphamaps(0, 0, src.alphamapWidth, src.alphamapHeight);
		float[,,] rtexts = new float[textures.GetLength(0), textures.GetLength(1), textures.GetLength(2)];
		
		for (int i =0; i < textures.GetLength(0); i++) {
			for (int j = 0; j < textures.GetLength(1); j++) {
				for (int k = 0; k < textures.GetLength(2); k++) {
					rtexts[i,j,k] = textures[i,j,k];
				}
			}
		}
		
		res.SetAlphamaps(0, 0, rtexts);
		
		int[] layers = src.GetSupportedLayers(0, 0, src.detailWidth, src.detailHeight);
		for (int i = 0; i < layers.Length; i++) {
			int[,] detailLayer = src.GetDetailLayer(0, 0, src.detailWidth, src.detailHeight, layers[i]);
			res.SetDetailLayer(0, 0, layers[i], detailLayer);
		}
		
		return res;
	}
	
	void Start() {
		
		Debug.Log("Alamcenando los datos iniciales");
		initialTerrainData = terrain.terrainData;
		terrain.terrainData = SwapGroundTexture.cloneTerrainData(terrain.terrainData);
		TerrainData terrainData = terrain.terrainData;
		
		for (int i = 0; i < terrainData.detailPrototypes.Length; i++) {
			Debug.Log(terrainData.detailPrototypes[i].ToString());
		}
		
		float[,,] textures = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);
		
		for (int i = 0; i < textures.GetLength(0); i++) {
			for (int j = 0; j < textures.GetLength(1); j++) {
				// Only layers 0 and 1 are inverted, as 1 - w (e.g. 0.3 becomes 0.7), so the
				// terrain needs at least two splat layers.
				for (int k = 0; k < 2; k++) {
					textures[i,j,k] = 1 - textures[i,j,k];
				}
			}
		}
		// GetAlphamaps hands back a separate array, so the changed weights take effect only when
		// written back.
		terrainData.SetAlphamaps(0, 0, textures);
		
		terrain.Flush();
	}
	
	void OnDestroy() {
		Debug.Log("Recuperando el esto original");
		// we're done with the terrain reset it back to how it was before
		// so we don't alter anything in the scene when we're done.
		terrain.terrainData = initialTerrainData;
		terrain.Flush();
	}
	
	void Update() {
		
		// Texture painting
		
		float[,,] mapTex = new float[batchTextureHeight, batchTextureWidth, terrain.terrainData.splatPrototypes.Length];
		// Layer textureId gets textureAlpha and every other layer gets 0; with textureAlpha 0.5,
		// the weights in the block sum to 0.5 rather than 1.
		for (int i = 0; i < mapTex.GetLength(0); i++) {
			for (int j = 0; j < mapTex.GetLength(1); j++) {
				for (int w = 0; w < mapTex.GetLength(2); w++) {
					mapTex[i,j,w] = (w == textureId) ? textureAlpha : 0;
				}
			}
		}
		// Arrays are indexed [row, column] with rows along y, so the block covers
		// batchTextureWidth texels along x from initX and batchTextureHeight along y from initY.
		terrain.terrainData.SetAlphamaps(initX, initY, mapTex);
		
		// Moving terrain up and down
		
		float[,] mapInc = new float[batchHeightHeight, batchHeightWidth];
		for (int i = 0; i < mapInc.GetLength(0); i++) {
			for (int j = 0; j < mapInc.GetLength(1); j++) {
				// Heights are normalized: terrainHeight 0.5 on a terrain 600 units tall gives 300
				// units.
				mapInc[i,j] = terrainHeight;
			}
		}
		// The height block reuses initX and initY, so both blocks start at the same corner even
		// though their resolutions may differ.
		terrain.terrainData.SetHeights(initX, initY, mapInc);
		
		terrain.Flush();
	}
}
