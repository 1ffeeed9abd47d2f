// Stand-in for the grid library: downloads a file from its bytes.
window.saveAs = (name, bytes) =>
    Object.assign(document.createElement("a"), { href: URL.createObjectURL(new Blob([bytes])), download: name }).click();
