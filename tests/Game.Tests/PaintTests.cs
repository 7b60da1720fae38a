/*
 * Checks the Paint component with render textures that record the vertices, textures and blit
 * materials sent to them. Brush quads are spaced along each stroke and drawn into the draw buffer,
 * the temp buffer or the canvas, depending on the mode. A mode change first flushes temp into the
 * canvas. Clearing rebuilds the canvas and the quad mesh at a new size, and destroying the
 * component releases all three buffers. A scratch canvas starts from its texture and, with
 * debugDraw on, draws where the mouse goes.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PaintTests : World
    {
        [Fact]
        public void PaintDrawsBrushQuadsIntoTheBufferTheModePicks()
        {
            GameObject go = new GameObject("paint");
            Paint paint = go.AddComponent<Paint>();
            paint.drawSpacing = 2;
            Assert.Equal("Brush", paint.brushTexture.name);
            // A 512-pixel canvas gives a quad corner at (2.56, 2.56). The 64×32 canvas further
            // down gives (0.32, 0.16), the same ratio.
            Assert.Equal(new Vector3(2.56f, 2.56f, 0), go.GetComponent<MeshFilter>().sharedMesh.vertices[2]);
            Material mat = go.GetComponent<MeshRenderer>().sharedMaterial;
            RenderTexture canvas = paint.GetCanvasRenderTexture();
            RenderTexture temp = (RenderTexture)mat.GetTexture("_TempTex");
            RenderTexture draw = (RenderTexture)mat.GetTexture("_DrawTex");
            Assert.Equal(512, canvas.width);
            Assert.Equal(Color.white, canvas.clearColor);
            // The canvas clears to opaque white, and the temp buffer clears to transparent white.
            Assert.Equal(new Color(1, 1, 1, 0), temp.clearColor);

            // Colour: the centre, then 12.5 pixels right: a quad at 256 and six more 2 apart.
            paint.DrawLine(Vector3.zero);
            paint.DrawLine(new Vector3(0.125f, 0, 0));
            // Seven quads of four vertices make 28. The first quad's left edge is 256 - 16, so the
            // brush is 32 pixels wide. Vertex 25 belongs to the seventh quad, centred at 256 + 12
            // = 268.
            Assert.Equal(28, draw.drawnVertices.Count);
            Assert.Equal((256f - 16) / 512, draw.drawnVertices[0].x, 4);
            Assert.Equal((268f + 16) / 512, draw.drawnVertices[25].x, 4);
            Assert.Equal("Paint/Scratch", temp.blitMaterial.name);

            // A new mode first renders Temp into the canvas; erasing draws on the canvas itself.
            paint.mode = Paint.Mode.Erase;
            // The mode change takes effect on the next step: the draw buffer is emptied and the
            // canvas gets a Paint/CoverTexture blit.
            Host.Step();
            Assert.Empty(draw.drawnVertices);
            Assert.Equal("Paint/CoverTexture", canvas.blitMaterial.name);
            // From 12.5 to 14.5 pixels is one spacing of 2, so a single quad is drawn straight
            // onto the canvas.
            paint.DrawLine(new Vector3(0.145f, 0, 0));
            Assert.Equal(4, canvas.drawnVertices.Count);

            // Patterns cycle through the textures, into Temp.
            Texture2D a = new Texture2D(8, 8), b = new Texture2D(8, 8);
            paint.patternTextures = new Texture[] { a, b };
            paint.mode = Paint.Mode.Pattern;
            Host.Step();
            // From 14.5 to 20.5 pixels gives three quads, which take a, b, a in turn.
            paint.DrawLine(new Vector3(0.205f, 0, 0));
            Assert.Equal(new Texture[] { a, b, a }, temp.drawnTextures);

            paint.sortingOrder = 3;
            paint.sortingLayerName = "UI";
            Assert.Equal(3, go.GetComponent<MeshRenderer>().sortingOrder);
            Assert.Equal("UI", go.GetComponent<MeshRenderer>().sortingLayerName);

            Texture2D photo = new Texture2D(64, 32);
            // The old canvas is released, and the new one takes the photo's 64×32 size and
            // content; the mesh is resized to match.
            paint.ClearWithTexture(photo, Color.red);
            Assert.False(canvas.IsCreated());
            Assert.Equal(64, paint.GetCanvasRenderTexture().width);
            Assert.Same(photo, paint.GetCanvasRenderTexture().blitSource);
            Assert.Equal(new Vector3(0.32f, 0.16f, 0), go.GetComponent<MeshFilter>().sharedMesh.vertices[2]);
            paint.ClearWithNewSize(100, 50, Color.blue);
            Assert.Equal(Color.blue, paint.GetCanvasRenderTexture().clearColor);

            // Destroying the canvas gives its buffers back.
            mat = go.GetComponent<MeshRenderer>().sharedMaterial;
            RenderTexture[] buffers = { paint.GetCanvasRenderTexture(), (RenderTexture)mat.GetTexture("_TempTex"), (RenderTexture)mat.GetTexture("_DrawTex") };
            Object.Destroy(go);
            Host.Step();
            Assert.DoesNotContain(buffers, b => b.IsCreated());
        }

        [Fact]
        public void ScratchCanvasStartsFromItsTextureAndDebugDrawFollowsTheMouse()
        {
            Screen.width = 1024;
            Screen.height = 1024;
            GameObject cam = new GameObject("Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            cam.GetComponent<Camera>().orthographic = true;
            cam.transform.position = new Vector3(0, 0, -10);

            GameObject go = new GameObject("paint");
            go.SetActive(false);
            Paint paint = go.AddComponent<Paint>();
            Texture2D scratch = new Texture2D(200, 100);
            paint.scratchTexture = scratch;
            paint.mode = Paint.Mode.Scratch;
            paint.debugDraw = true;
            // Settings made while inactive are used on activation: the canvas takes the scratch
            // texture's 200×100 size and content, and the brush is white.
            go.SetActive(true);

            RenderTexture canvas = paint.GetCanvasRenderTexture();
            Assert.Equal(200, canvas.width);
            Assert.Same(scratch, canvas.blitSource);
            Assert.Equal(Color.white, paint.brushColor);

            // The screen's centre is the canvas's centre (100, 50); 32 pixels right on screen are
            // 31.25 on the canvas. (The first frame flushes to the canvas: the brush turned white.)
            Host.SetMouse(new Vector3(512, 512, 0), true);
            Host.Step();
            Host.SetMouse(new Vector3(544, 512, 0), true);
            Host.Step();
            Material mat = go.GetComponent<MeshRenderer>().sharedMaterial;
            RenderTexture draw = (RenderTexture)mat.GetTexture("_DrawTex");
            // That gives 31 quads. The first is centred at 101, one pixel past the press point
            // already drawn on the first frame.
            Assert.Equal(31 * 4, draw.drawnVertices.Count);
            Assert.Equal((101f - 16) / 200, draw.drawnVertices[0].x, 4);
            RenderTexture temp = (RenderTexture)mat.GetTexture("_TempTex");
            // The temp buffer's material samples the scratch texture as _ScratchTex.
            Assert.Same(scratch, temp.blitMaterial.GetTexture("_ScratchTex"));
        }
    }
}
