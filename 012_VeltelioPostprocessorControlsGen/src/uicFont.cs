using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Tao.OpenGl;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Texture font for labels in the OpenGL views. The atlas holds the characters in a 16 x 16
    /// grid of cells, character code c in cell (c % 16, c / 16); the glyph table gives each
    /// character's size and spacing. Text is printed in window coordinates.
    /// </summary>
    public class uicFont
    {
        private uicCharacter[] m_characters = new uicCharacter[256];
        private int[] m_texture = new int[1];

        /// <summary>
        /// Uploads the atlas as a texture and reads the glyph table: one line per character,
        /// "code width height a c", where a and c are the spaces before and after it.
        /// </summary>
        public void Load(Bitmap a_bitmap, string a_fontInfo)
        {
            if (m_texture[0] != 0)
            {
                Gl.glDeleteTextures(1, m_texture);
            }
            Gl.glGenTextures(1, m_texture);
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, m_texture[0]);
            Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, Gl.GL_LINEAR);
            Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, Gl.GL_LINEAR);

            BitmapData data = a_bitmap.LockBits(new Rectangle(0, 0, a_bitmap.Width, a_bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            a_bitmap.UnlockBits(data);
            // GDI+ keeps BGRA; OpenGL is given RGBA.
            for (int i = 0; i < pixels.Length; i += 4)
            {
                byte blue = pixels[i];
                pixels[i] = pixels[i + 2];
                pixels[i + 2] = blue;
            }
            Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA, a_bitmap.Width, a_bitmap.Height, 0, Gl.GL_RGBA, Gl.GL_UNSIGNED_BYTE, pixels);

            float cellWidth = a_bitmap.Width / 16f;
            float cellHeight = a_bitmap.Height / 16f;
            foreach (string line in a_fontInfo.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int code = int.Parse(fields[0]);
                uicCharacter character = new uicCharacter();
                character.w = int.Parse(fields[1]);
                character.h = int.Parse(fields[2]);
                character.m_i_a = int.Parse(fields[3]);
                character.m_i_c = int.Parse(fields[4]);
                character.tx = (code % 16) * cellWidth / a_bitmap.Width;
                character.ty = (code / 16) * cellHeight / a_bitmap.Height;
                character.tw = (float)character.w / a_bitmap.Width;
                character.th = (float)character.h / a_bitmap.Height;
                m_characters[code] = character;
            }
        }

        /// <summary>
        /// Switches to textured, blended drawing without depth test; call before Print.
        /// </summary>
        public void Activate()
        {
            Gl.glDisable(Gl.GL_DEPTH_TEST);
            Gl.glDisable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, m_texture[0]);
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
        }

        public void Deactivate()
        {
            Gl.glDisable(Gl.GL_BLEND);
            Gl.glDisable(Gl.GL_TEXTURE_2D);
        }

        /// <summary>
        /// Draws the text with its baseline corner at (a_x, a_y), one textured quad per character.
        /// </summary>
        public void Print(double a_x, double a_y, string a_text, Color a_color)
        {
            Gl.glColor4f(a_color.R / 255f, a_color.G / 255f, a_color.B / 255f, a_color.A / 255f);
            Gl.glBegin(Gl.GL_QUADS);
            float x = (float)a_x;
            float y = (float)a_y;
            foreach (char letter in a_text)
            {
                uicCharacter character = m_characters[letter & 0xFF];
                x += character.m_i_a;
                Gl.glTexCoord2f(character.tx, character.ty + character.th);
                Gl.glVertex2f(x, y);
                Gl.glTexCoord2f(character.tx + character.tw, character.ty + character.th);
                Gl.glVertex2f(x + character.w, y);
                Gl.glTexCoord2f(character.tx + character.tw, character.ty);
                Gl.glVertex2f(x + character.w, y + character.h);
                Gl.glTexCoord2f(character.tx, character.ty);
                Gl.glVertex2f(x, y + character.h);
                x += character.w + character.m_i_c;
            }
            Gl.glEnd();
        }
    }
}
