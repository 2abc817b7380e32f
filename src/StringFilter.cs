/*
 * Finds banned words inside text using a character trie. Load reads one word per line from a file,
 * trims it, skips blank lines and publishes the filled filter through the static instance.
 * CheckFilter tries a match from each start position through DoCheckFilter and returns the first
 * stored word found, or null.
 */
using System.Collections.Generic;
using System.IO;

namespace JesusLib
{
	public class StringFilter
	{
		private class Node
		{
            public char c;
			public bool terminal;
            public string word;
            public Dictionary<char, Node> childs = new Dictionary<char, Node>();

			public Node() {
			}

			public Node(char c) {
				this.c = c;
			}
		}

		public static StringFilter instance;

		private Node root = new Node();

		public StringFilter() {
		}

		public static void Load(string path)
		{
			StringFilter inst = new StringFilter();
            using(StreamReader sin = new StreamReader(path))
            while(!sin.EndOfStream) {
                string str = sin.ReadLine().Trim();
                if(!string.IsNullOrEmpty(str))
                    inst.Add(str);
            }
			// The instance is replaced only after the whole file has been read, so a read that
			// throws leaves the previous filter in place.
			instance = inst;
		}

		public void Add(string word)
		{
			Node now = root;
			for(int i=0; i<word.Length; i++) {
				char c = word[i];
				Node next;
				if(!now.childs.TryGetValue(c, out next)) {
					next = new Node(c);
					now.childs.Add(c, next);
				}
				now = next;
			}
			now.terminal = true;
            now.word = word;
		}

		public string CheckFilter(string word)
		{
			for(int i=0; i<word.Length; i++) {
				string result = DoCheckFilter(word, i);
				if(result != null)
					return result;
			}
			return null;
		}

		public string DoCheckFilter(string word, int start)
		{
			var now = root;
			for(int i = start; i < word.Length && now != null; i++)
			{
				char c = word[i];
                // Spaces are skipped without moving in the trie, so with "ab" stored, "a b" still
                // matches.
                if(c == ' ')
                    continue;
                Node next = null;
                // Returns at the first terminal node, so with "ab" and "abc" stored, "abc" yields
                // "ab"; a missing child sets now to null and ends the loop.
                if(now.childs.TryGetValue(c, out next) && next.terminal)
                    return next.word;
                now = next;
            }
			return null;
		}
	}
}
