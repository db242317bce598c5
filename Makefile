test: PersistentStorage.dll board Example.exe
	./board Example.exe | diff expected.txt -

PersistentStorage.dll: src/*.cs
	mcs -t:library -out:$@ $^

board: stubs/board.c
	cc -o $@ $< `pkg-config --cflags --libs mono-2`

Example.exe: Example.cs PersistentStorage.dll
	mcs -r:PersistentStorage.dll $<
