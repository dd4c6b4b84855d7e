/*
 * Holds one confirmation file and a list of files through plain getters and setters; the
 * constructor starts the list empty.
 */
using System.Collections.Generic;
using PCLStorage;

public sealed class ConfirmationResult {

	private IFile file;
	private List<IFile> files;

	public ConfirmationResult() {
		SetFiles(new List<IFile>());
	}

	public IFile GetFile() {
		return file;
	}

	public void SetFile(IFile value) {
		file = value;
	}

	public List<IFile> GetFiles() {
		return files;
	}

	public void SetFiles(List<IFile> value) {
		files = value;
	}
}
