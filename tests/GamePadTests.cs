/*
 * Checks that SetModel on the PC gamepad loads an image from SRVLInputManager.ResdicPath and makes
 * it the system cursor, with the offset as its hotspot. A file that cannot be read leaves the
 * previous cursor in place, and a null path restores the default cursor.
 */
using System.IO;
using SRInputDeviceLib;
using UnityEngine;
using Xunit;

public class GamePadTests
{
	[Fact]
	public void SetModelMakesTheImageTheCursor()
	{
		ISRDeviceGamePad pad = Sdk.Start().GetGamePad(0);
		// ResdicPath is static, so this folder stays set for any test that runs afterwards.
		SRVLInputManager.ResdicPath = Directory.CreateTempSubdirectory().FullName;
		// A 4x3 TGA, 32 bits, rows from the top; pixel k holds the bytes 18+4k.. (B, G, R, A).
		byte[] image = new byte[18 + 4 * 12];
		image[2] = 2;
		image[12] = 4;
		image[14] = 3;
		image[16] = 32;
		image[17] = 0x28;
		for (int i = 18; i < image.Length; i++)
			image[i] = (byte)i;
		File.WriteAllBytes(SRVLInputManager.ResdicPath + "/cursor.tga", image);

		pad.SetModel("cursor.tga", new Vector3(2, 1, 0));
		Texture2D texture = Cursor.texture;
		Assert.Equal(4, texture.width);
		Assert.Equal(3, texture.height);
		// Pixel 1 holds bytes 22 to 25 as B, G, R, A, so it reads back as R 24, G 23, B 22, A 25.
		Assert.Equal(new Color(24 / 255f, 23 / 255f, 22 / 255f, 25 / 255f), texture.GetPixels()[1]);
		Assert.Equal(new Vector2(2, 1), Cursor.hotspot);

		pad.SetModel("missing.tga", Vector3.zero);
		Assert.Same(texture, Cursor.texture);
		pad.SetModel(null, Vector3.zero);
		Assert.Null(Cursor.texture);
	}
}
