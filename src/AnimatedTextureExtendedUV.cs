/*
 * Animates a sprite sheet on this object's material each frame. Elapsed time times fps picks a
 * cell, and the main texture's scale and offset are set so that one cell fills the surface.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour
{
    public int colCount = 4;
    public int rowCount = 4;

    public int rowNumber = 0; //Zero Indexed
    public int colNumber = 0; //Zero Indexed

    public int totalCells = 4;
    public int fps = 10;

    Vector2 offset;

    // Update is called once per frame
    void Update ()
    {
            SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

    private void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber ,int totalCells ,int fps)
    {
        int index = (int) (Time.time * fps);
        index = index % totalCells;

        float cellWidth = 1.0f / colCount;
        float cellHeight = 1.0f / rowCount;

        Vector2 cellSize = new Vector2(cellWidth, cellHeight);
        int uIndex = index % colCount;
        int vIndex = index / colCount;

        // V runs bottom-up, so rows are counted down from the top edge, and rowNumber and
        // colNumber shift the start cell. Example: a 4×4 grid, fps 10 and a time of 0.35 s give
        // index 3, cell size 0.25 and offset (0.75, 0.75).
        float offsetY = 1.0f - cellSize.y - (vIndex + rowNumber) * cellSize.y;
        float offsetX = (uIndex + colNumber) * cellSize.x;

        Vector2 vOffset = new Vector2(offsetX, offsetY);

        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", vOffset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", cellSize);
    }
}
