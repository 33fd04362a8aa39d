# QuareRel on Debian's Mono. `make` builds src/bin/QuareRel.dll and the database; `make db` makes the
# database afresh; `make run` serves the site at http://127.0.0.1:8080/quareRel/index.aspx; `make test` runs
# the tests in tests/ against a fresh database on another port.
SOURCES := $(shell find src stubs -name '*.cs')
DLL := src/bin/QuareRel.dll
DB := src/zkData/quareRel.mdb
REFS := -r:System.Web -r:System.Data -r:System.Drawing -r:System.Configuration -r:Mono.Data.Sqlite

all: $(DLL) $(DB) src/zkUpFile

$(DLL): $(SOURCES)
	mkdir -p src/bin
	@echo "mcs -> $@"
	@mcs -nologo -nowarn:169,219,414,436,618,649 -target:library -out:$@ $(REFS) $(SOURCES)

$(DB): src/zkData/schema.sql
	rm -f $@
	sqlite3 $@ < $<

src/zkUpFile:
	mkdir -p $@

db:
	rm -f $(DB)
	$(MAKE) $(DB)

run: all
	./serve.sh 8080 9000

test: $(DLL) src/zkUpFile db
	dotnet build tests -nologo -v q
	./serve.sh 8081 9001 dotnet test tests --no-build -nologo

.PHONY: all db run test
