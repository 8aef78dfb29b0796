/*
 * Each property paints and returns a new white bitmap on every access. Portrait-shaped images are
 * 120 by 170 pixels and the landscape one is 170 by 120. Only the Graphics is disposed here, so
 * each caller owns the bitmap it receives.
 */
using System;
using System.Drawing;

namespace ElnoZo.Properties {
	/// <summary>
	/// 印刷画面のプレビュー画像。
	/// 原画が無いため、どれも用紙の向きに合わせた空白のプレースホルダー画像です。
	/// </summary>
	internal static class Resources {
		internal static Bitmap leftHole { get { return blank(120, 170); } }			// 左穴面
		internal static Bitmap rightHole { get { return blank(120, 170); } }			// 右穴面
		internal static Bitmap normal_landscape { get { return blank(170, 120); } }	// 横向き
		internal static Bitmap normal_portrait { get { return blank(120, 170); } }	// 縦向き

		private static Bitmap blank(int width, int height) {
			Bitmap image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(image)) {
				g.Clear(Color.White);
			}
			return image;
		}
	}
}
