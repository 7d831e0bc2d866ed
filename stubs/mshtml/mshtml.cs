// Stand-in for IE's mshtml interop assembly, which no package registry serves. It declares only the
// members Gartatia calls, as dispatch interfaces under IE's own interface ids, so on Windows a DOM
// element from WebBrowser.DomElement still casts to them and each call goes through IDispatch by name.
using System.Runtime.InteropServices;

namespace mshtml {
	[ComImport, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLElement {
		int offsetWidth { get; }
		int offsetHeight { get; }
		void insertAdjacentHTML(string where, string html);
	}

	[ComImport, Guid("3050F5DA-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLDOMNode {
		IHTMLDOMNode removeNode(bool fDeep);
	}

	[ComImport, Guid("3050F1DA-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLAnchorElement {
		string href { get; set; }
	}
}
