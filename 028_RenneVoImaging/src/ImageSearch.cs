/*
 * Runs exhaustive template matching on a worker thread and lets the caller wait for it with a
 * timeout. FindImage builds an instance, BeginSearch starts the thread and hands back the event,
 * and Search fills the result list and status fields before signalling. A timeout aborts the
 * thread and throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using AForge.Imaging;
using RenneVo.Logging;

namespace RenneVo.Imaging;

public class ImageSearch {
	/// <summary>
	/// Starts unsignalled and is set once, when Search finishes.
	/// </summary>
	private readonly ManualResetEvent _mre = new(false);
	private readonly Bitmap _image;
	private readonly Bitmap _template;
	private readonly Rectangle _searchZone;
	private readonly float _similarity;

	private readonly List<Rectangle> _results = new();
	private Thread _thread;
	public string LastResultMessage = "";
	public int LastResultCode;

	private ImageSearch(
		Bitmap image, Bitmap templateImage, Rectangle searchZone,
		float similarityThreshold) {
		_image = image;
		_template = templateImage;
		_searchZone = searchZone;
		_similarity = similarityThreshold;
	}

	private WaitHandle BeginSearch() {
		_thread = new Thread(Search);
		_thread.Start();
		return _mre;
	}

	private void Search() {
		_results.Clear();
		try {
			// Only matches scoring at or above the similarity threshold are returned.
			ExhaustiveTemplateMatching etm = new(_similarity);
			TemplateMatch[] tmList;
			// An empty rectangle means the whole image is searched.
			if (_searchZone == Rectangle.Empty) {
				tmList = etm.ProcessImage(_image, _template);
			}
			else {
				tmList = etm.ProcessImage(_image, _template, _searchZone);
			}

			foreach (var tm in tmList) {
				_results.Add(tm.Rectangle);
			}

			LastResultMessage = "Success";
			LastResultCode = 0;
		}
		catch (Exception ex) {
			Logger.Log(nameof(ImageSearch), ex.Message);
			LastResultMessage = "Exception: " + ex.Message;
			LastResultCode = -1;
		}
		finally {
			// Signalled in finally so the waiting caller is released even when matching throws.
			_mre.Set();
		}
	}

	/// <summary>
	/// Finds instance(s) of the template image in the target image, up to a given threshold of certainty. 
	/// </summary>
	public static Rectangle[] FindImage
	(Bitmap image, Bitmap templateImage, Rectangle searchZone, float similarityThreshold, TimeSpan timeout) {
		ImageSearch imgSearch = new(image, templateImage, searchZone, similarityThreshold);
		// The results and status code are read only after the signal, because Search writes them
		// on the worker thread.
		if (imgSearch.BeginSearch().WaitOne(timeout, false)) {
			if (imgSearch.LastResultCode == 0) {
				return imgSearch._results.ToArray();
			}

			throw new Exception("Search failed: " + imgSearch.LastResultMessage);
		}

		imgSearch._thread.Abort();
		throw new Exception("ImageSearch timed-out");
	}
}
